using System;
using System.Windows.Forms;
using System.Collections;

namespace SELNODEX
{
	/// <summary>
	/// Runs calls with arbitrary arguments on the control's thread, since the EventHandler passed
	/// to Control.Invoke cannot carry them.
	/// </summary>
	public class ControlInvoker
	{
		private Control control;
		
		// Encapsulates a method with a variable number of arguments
		private class MethodCall
		{
			public MethodCallInvoker invoker;
			public object[] arguments;
			
			public MethodCall(MethodCallInvoker invoker, object[] arguments)
			{
				this.invoker = invoker;
				this.arguments = arguments;
			}
		}
		
		private Queue argumentInvokeList = new Queue();

		public ControlInvoker(Control control)
		{
			this.control = control;
		}
		
		// Executes the given method with the given arguments on the control's thread
		public void Invoke(MethodCallInvoker invoker, params object[] arguments)
		{
			// Control.Invoke blocks until ControlInvoke has run, so each enqueue is matched by one
			// dequeue.
			argumentInvokeList.Enqueue(new MethodCall(invoker, arguments));
			control.Invoke(new EventHandler(ControlInvoke));
		}
		
		// Runs on the control's thread: takes the next call from the queue and executes it
		private void ControlInvoke(object sender, EventArgs e)
		{
			MethodCall call = (MethodCall)argumentInvokeList.Dequeue();
			call.invoker(call.arguments);
		}
	}
} 
