namespace SELNODEX
{

    /// <summary>
    /// Takes its arguments as one object array.
    /// </summary>
    public delegate void MethodCallInvoker(object[] o);

}
