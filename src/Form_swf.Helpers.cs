/*
 * Helpers for the form that swap UI text between languages using tab-separated tables under
 * config, gather .tif paths and .txt lines from .mas files that match a vehicle into shared string
 * fields, test a latitude and longitude against geofence bitmaps, send form data over HTTP, and
 * convert angles, durations and distances. Language switching runs through setlanguage, which
 * turns language names into column indexes via limbaje.txt and then passes each meniu.txt row's
 * old and new text to ProcessControls, which walks the control tree and its menus. The three
 * geofence methods share one pipeline: collect fence ids from a list file, read each fence's
 * bounds, project the point with xy_from_latlon, then look for a black pixel. The numeric helpers
 * work in arc-seconds, as returned by ParseCoordinateToSeconds.
 */
using System;

namespace SELNODEX {
	public partial class Form_swf : System.Windows.Forms.Form {

		/// <summary>
		/// With tip 0, reads the saved language from setari_curente.txt and translates from column
		/// 3 of meniu.txt into that language's column; any other tip translates directly from
		/// oldL's column to newL's column. A language's column is its index from limbaje.txt plus
		/// 3, so index 0 is column 3.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL) {
			if (tip == 0) {
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt")) {
					System.IO.StreamReader stream = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
					string sline;
					while ((sline = stream.ReadLine()) != null) {
						// Length > 8 requires at least two characters after the 7-character
						// "Limbaj:" prefix before the value is taken.
						if (sline.IndexOf("Limbaj:") == 0 && sline.Length > 8) {
							limbaj = sline.Substring(7).Trim().Trim(new char[] { '\t' });
							// For "romana" no table is read and no control text changes.
							if (limbaj != "romana") {
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt")) {
									System.IO.StreamReader stream2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
									string sline2;
									string[] spart2;
									while ((sline2 = stream2.ReadLine()) != null) {
										spart2 = sline2.Split(new char[] { '\t' });
										// Rows in limbaje.txt are index<TAB>name; the first
										// matching name sets the field index_limbaj, and if none
										// matches the field keeps its earlier value.
										if (spart2.Length > 1 && spart2[1] == limbaj) {
											index_limbaj = Int32.Parse(spart2[0]);
											break;
										}
									}
									stream2.Close();
								}
								// Index 0 is excluded because it would map column 3 onto itself.
								if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt")) {
									System.IO.StreamReader stream2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
									string sline2;
									string[] spart2;
									while ((sline2 = stream2.ReadLine()) != null) {
										spart2 = sline2.Split(new char[] { '\t' });
										// Example: index_limbaj 2 reads column 5 as the new text,
										// so a row needs at least 6 columns; shorter rows are
										// skipped.
										if (spart2.Length > index_limbaj + 3) ProcessControls(this, spart2[3], spart2[index_limbaj + 3]);
									}
									stream2.Close();
								}
							}
						}
					}
					stream.Close();
				}
			} else {
				// Equal names would swap each text with itself, so nothing is done.
				if (oldL != newL) {
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt")) {
						System.IO.StreamReader stream2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
						string sline2;
						string[] spart2;
						int old_index = -1;
						int new_index = -1;
						while ((sline2 = stream2.ReadLine()) != null) {
							spart2 = sline2.Split(new char[] { '\t' });
							// A row is tested against newL only when it did not match oldL; either
							// index stays -1 if its name is absent, which blocks the meniu.txt
							// pass below.
							if (spart2.Length > 1 && spart2[1] == oldL) {
								old_index = Int32.Parse(spart2[0]);
							}
							else
								if (spart2.Length > 1 && spart2[1] == newL) {
								new_index = Int32.Parse(spart2[0]);
							}
						}
						stream2.Close();
						if (old_index >= 0 && new_index >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt")) {
							System.IO.StreamReader stream3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
							string sline3;
							string[] spart3;
							while ((sline3 = stream3.ReadLine()) != null) {
								spart3 = sline3.Split(new char[] { '\t' });
								// Both columns must exist: with old index 0 and new index 2,
								// columns 3 and 5 are used and a row needs 6 or more fields.
								if (spart3.Length > Math.Max(old_index, new_index) + 3) ProcessControls(this, spart3[old_index + 3], spart3[new_index + 3]);
							}
							stream3.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Recursively replaces every Text equal to oldt with newt on ctrl and all its descendants,
		/// including MenuStrip items and ListView column headers; matching is exact and
		/// case-sensitive.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt) {
			if (ctrl.Text == oldt) ctrl.Text = newt;
			foreach (System.Windows.Forms.Control c in ctrl.Controls) {
				if (c.Text == oldt) c.Text = newt;
				// Controls are recognised by whether their full type name, lowercased, contains
				// "menustrip" or "listview", and are then cast to that type.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
					SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items, oldt, newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
					foreach (System.Windows.Forms.ColumnHeader h in ((System.Windows.Forms.ListView)c).Columns)
						if (h.Text == oldt) h.Text = newt;
				// The recursive call repeats the Text check on c; by then c already holds newt if
				// it matched.
				ProcessControls(c, oldt, newt);
			}
		}

		/// <summary>
		/// Walks menu items depth-first; entries that are not ToolStripMenuItem, such as
		/// separators, are skipped along with anything beneath them. An exception is shown in an
		/// error box instead of being thrown, so the rest of that collection stays untranslated
		/// while ProcessControls carries on with the form.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt) {
			try {
				foreach (object o in dropDownItems) {
					System.Windows.Forms.ToolStripMenuItem tsm = o as System.Windows.Forms.ToolStripMenuItem;
					if (tsm != null) {
						if (tsm.Text == oldt) tsm.Text = newt;
						if (tsm.HasDropDownItems) SetToolStripItems(tsm.DropDownItems, oldt, newt);
					}
				}
			}
			catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Walks targetDirectory and then each subdirectory; for tip "mas" it finds .mas files that
		/// have a row whose first tab column equals masina. For each such file it adds the sibling
		/// .tif path to georeze, the tail of the sibling .txt's first line to georezeh and that
		/// whole line to georezehdet; any other tip lists files but gathers nothing.
		/// </summary>
		public void ProcessDirectory(string targetDirectory, string tip, string masina) {
			// Process the list of files found in the directory.
			string str1 = "";
			// str1, str2 and str3 gather, for this directory only, semicolon-separated .tif paths,
			// semicolon-separated .txt tails and tilde-separated whole .txt first lines.
			string str2 = "";
			string str3 = "";
			System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(targetDirectory);
			foreach (System.IO.FileInfo fileInfo in dirInfo.GetFiles("*." + tip)) {
				switch (tip) {
					case "mas":
						System.IO.StreamReader sr = System.IO.File.OpenText(Convert.ToString(fileInfo.Directory) + System.IO.Path.DirectorySeparatorChar.ToString() + fileInfo.Name);
						string sline;
						bool trecut = false;
						while ((sline = sr.ReadLine()) != null) {
							// Every matching row appends the .tif path again, so a file with two
							// rows for masina adds its path twice; trecut only records that at
							// least one row matched.
							if (sline.Split(new char[] { '\t' })[0] == masina) {
								str1 = str1 + ";" + Convert.ToString(fileInfo.Directory) + System.IO.Path.DirectorySeparatorChar.ToString() + fileInfo.Name.Replace(".mas", ".tif");
								trecut = true;
							}
						}
						sr.Close();
						// Only the first addition leaves a leading separator, because str1 starts
						// empty; stripping it turns ";a" into "a", and later files extend it as
						// "a;b".
						if (str1.Length > 1 && str1.Substring(0, 1) == ";")
							str1 = str1.Substring(1);
						if (trecut) {
							// The companion .txt must exist once a match is found; only its first
							// line is read.
							System.IO.StreamReader sr2 = System.IO.File.OpenText(Convert.ToString(fileInfo.Directory) + System.IO.Path.DirectorySeparatorChar.ToString() + fileInfo.Name.Replace(".mas", ".txt"));
							string sline2 = sr2.ReadLine();
							// Keeps the text after the last semicolon; for "p;q;12,34,100" that is
							// "12,34,100".
							str2 += ";" + sline2.Substring(sline2.LastIndexOf(";") + 1);
							str3 += "~" + sline2;
							sr2.Close();
							// str2 and str3 receive their first separators together, so both are
							// trimmed together on the first match.
							if (str2.Length > 1 && str2.Substring(0, 1) == ";") {
								str2 = str2.Substring(1);
								str3 = str3.Substring(1);
							}
						}
						break;
				}
			}
			// Each call appends its own directory's results to the shared fields with a separator
			// prefix, so the fields fill in walk order, each parent before its subdirectories.
			if (str1.Length > 0)
				georeze = georeze + ";" + str1;
			if (str2.Length > 0) {
				georezeh = georezeh + ";" + str2;
				georezehdet = georezehdet + "~" + str3;
			}
			// Recurse into subdirectories of this directory.
			string[] subdirs = System.IO.Directory.GetDirectories(targetDirectory);
			foreach (string subdir in subdirs)
				ProcessDirectory(subdir, tip, masina);
		}

		/// <summary>
		/// Returns the ids of the fences listed in geocar.txt whose bitmap has a pure black pixel
		/// at the given point, joined by semicolons; returns an empty string when none match, and
		/// shows a message and returns an empty string if geocar.txt is absent.
		/// </summary>
		internal string ingeof(double lati, double longi) {
			string inainte = "";
			string rezultat = "";
			// ingeofencing
			if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + "geocar.txt")) {
				System.IO.StreamReader stream = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + "geocar.txt");
				string sline;
				while ((sline = stream.ReadLine()) != null) {
					// Each row needs at least two tab columns; column 1 is a semicolon list of
					// fence ids of the form name/folder.
					string[] spart = sline.Split(new char[] { '\t' });
					string[] parts2 = spart[1].Split(new char[] { ';' });
					// Ids are kept once each in a tab-joined list; wrapping both sides in tabs
					// makes the lookup match whole ids only, so "a/x" is not found inside "ba/x".
					for (int g = 0; g < parts2.Length; g++)
						if (("\t" + inainte + "\t").IndexOf("\t" + parts2[g] + "\t") < 0) {
							inainte += (inainte.Length > 0 ? "\t" : "") + parts2[g];
						}
				}
				stream.Close();
			}
			else {
				System.Windows.Forms.MessageBox.Show("the geocar.txt file was moved, removed or renamed unauthorised!");
				return "";
			}
			if (inainte.Length > 0) {
				string[] inainteparts = inainte.Split(new char[] { '\t' });
				System.Drawing.Bitmap tifMap = null;
				for (int d = 0; d < inainteparts.Length; d++) {
					string[] harta = inainteparts[d].Split(new char[] { '/' });
					// The fence's text file is read for its first line only, which ends in
					// x,y,scale after its last semicolon.
					System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + harta[1] + System.IO.Path.DirectorySeparatorChar.ToString() + harta[0] + ".txt");
					string sterpart = sr.ReadLine();
					sr.Close();
					string[] spart = sterpart.Substring(sterpart.LastIndexOf(";") + 1).Split(new char[] { ',' });
					// Bounds are a 600-unit square around (x, y), multiplied by 256 / 2^((scale -
					// 100) / 2). Example: scale 100 gives a factor of 256, so x 1000 yields xmin
					// 179200 and xmax 332800; scale 102 halves the factor to 128.
					double xmin = (Double.Parse(spart[0]) - 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double xmax = (Double.Parse(spart[0]) + 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double ymin = (Double.Parse(spart[1]) - 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double ymax = (Double.Parse(spart[1]) + 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					// The point is converted with xy_from_latlon for this fence's folder and must
					// lie in the half-open box [min, max) on both axes before the image is opened.
					double[] punct = xy_from_latlon(harta[1], lati, longi);
					if (punct[0] >= xmin && punct[0] < xmax && punct[1] >= ymin && punct[1] < ymax) {
						// citire tif
						tifMap = new System.Drawing.Bitmap(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + harta[1] + System.IO.Path.DirectorySeparatorChar.ToString() + harta[0] + ".tif");
						// The box maps onto 1200 pixel steps per axis, so indexes run from 0 to
						// 1199 for points inside; a point at the box centre reads pixel 600. The
						// point counts as inside the fence only when red, green and blue are all
						// 0.
						if (tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).R == 0 && tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).G == 0 && tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).B == 0)
							rezultat = rezultat + (rezultat.Length > 0 ? ";" : "") + inainteparts[d];
						tifMap.Dispose();
						tifMap = null;
					}
				}
			}
			return rezultat;
		}

		/// <summary>
		/// Runs the same test as ingeof but reads fence ids from geodisp.txt, and joins matching
		/// ids with tabs instead of semicolons.
		/// </summary>
		internal string ingeofd(double lati, double longi) {
			string inainte = "";
			string rezultat = "";
			// ingeofencing dispecer
			if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + "geodisp.txt")) {
				System.IO.StreamReader stream = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + "geodisp.txt");
				string sline;
				while ((sline = stream.ReadLine()) != null) {
					string[] spart = sline.Split(new char[] { '\t' });
					string[] parts2 = spart[1].Split(new char[] { ';' });
					for (int g = 0; g < parts2.Length; g++)
						if (("\t" + inainte + "\t").IndexOf("\t" + parts2[g] + "\t") < 0) {
							inainte += (inainte.Length > 0 ? "\t" : "") + parts2[g];
						}
				}
				stream.Close();
			}
			else {
				System.Windows.Forms.MessageBox.Show("the geodisp.txt file was moved, removed or renamed unauthorised!");
				return "";
			}
			if (inainte.Length > 0) {
				string[] inainteparts = inainte.Split(new char[] { '\t' });
				System.Drawing.Bitmap tifMap = null;
				for (int d = 0; d < inainteparts.Length; d++) {
					string[] harta = inainteparts[d].Split(new char[] { '/' });
					// citire harta
					System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + harta[1] + System.IO.Path.DirectorySeparatorChar.ToString() + harta[0] + ".txt");
					string sterpart = sr.ReadLine();
					sr.Close();
					string[] spart = sterpart.Substring(sterpart.LastIndexOf(";") + 1).Split(new char[] { ',' });
					double xmin = (Double.Parse(spart[0]) - 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double xmax = (Double.Parse(spart[0]) + 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double ymin = (Double.Parse(spart[1]) - 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double ymax = (Double.Parse(spart[1]) + 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double[] punct = xy_from_latlon(harta[1], lati, longi);
					if (punct[0] >= xmin && punct[0] < xmax && punct[1] >= ymin && punct[1] < ymax) {
						// citire tif
						tifMap = new System.Drawing.Bitmap(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + harta[1] + System.IO.Path.DirectorySeparatorChar.ToString() + harta[0] + ".tif");
						if (tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).R == 0 && tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).G == 0 && tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).B == 0)
							rezultat = rezultat + (rezultat.Length > 0 ? "\t" : "") + inainteparts[d];
						tifMap = null;
					}
				}
			}
			return rezultat;
		}

		/// <summary>
		/// Like ingeof, but only rows of geocar.txt whose first column equals car, ignoring case,
		/// supply fence ids. Each match becomes a line "d&lt;TAB&gt;id", where d is the fence's
		/// position in the deduplicated list, and lines are joined by newlines.
		/// </summary>
		internal string ingeofcar(double lati, double longi, string car) {
			string inainte = "";
			string rezultat = "";
			if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + "geocar.txt")) {
				System.IO.StreamReader stream = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + "geocar.txt");
				string sline;
				while ((sline = stream.ReadLine()) != null) {
					string[] spart = sline.Split(new char[] { '\t' });
					// Several rows for the same car merge their ids into one list.
					if (spart[0].ToLower() == car.ToLower()) {
						string[] parts2 = spart[1].Split(new char[] { ';' });
						for (int g = 0; g < parts2.Length; g++)
							if (("\t" + inainte + "\t").IndexOf("\t" + parts2[g] + "\t") < 0) {
								inainte += (inainte.Length > 0 ? "\t" : "") + parts2[g];
							}
					}
				}
				stream.Close();
			}
			else {
				System.Windows.Forms.MessageBox.Show("the geocar.txt file was moved, removed or renamed unauthorised!");
				return "";
			}
			if (inainte.Length > 0) {
				string[] inainteparts = inainte.Split(new char[] { '\t' });
				System.Drawing.Bitmap tifMap = null;
				for (int d = 0; d < inainteparts.Length; d++) {
					string[] harta = inainteparts[d].Split(new char[] { '/' });
					// citire harta
					System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + harta[1] + System.IO.Path.DirectorySeparatorChar.ToString() + harta[0] + ".txt");
					string sterpart = sr.ReadLine();
					sr.Close();
					string[] spart = sterpart.Substring(sterpart.LastIndexOf(";") + 1).Split(new char[] { ',' });
					double xmin = (Double.Parse(spart[0]) - 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double xmax = (Double.Parse(spart[0]) + 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double ymin = (Double.Parse(spart[1]) - 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double ymax = (Double.Parse(spart[1]) + 300) * (256 / Math.Pow(2, (double)(Decimal.Parse(spart[2]) - 100) / 2));
					double[] punct = xy_from_latlon(harta[1], lati, longi);
					if (punct[0] >= xmin && punct[0] < xmax && punct[1] >= ymin && punct[1] < ymax) {
						// citire tif
						tifMap = new System.Drawing.Bitmap(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "geofencing" + System.IO.Path.DirectorySeparatorChar.ToString() + harta[1] + System.IO.Path.DirectorySeparatorChar.ToString() + harta[0] + ".tif");
						if (tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).R == 0 && tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).G == 0 && tifMap.GetPixel((int)Math.Floor((punct[0] - xmin) * 1200 / (xmax - xmin)), (int)Math.Floor((punct[1] - ymin) * 1200 / (ymax - ymin))).B == 0)
							rezultat = rezultat + (rezultat.Length > 0 ? "\n" : "") + d.ToString() + "\t" + inainteparts[d];
						tifMap.Dispose();
						tifMap = null;
					}
				}
			}
			return rezultat;
		}

		/// <summary>
		/// Sends a request to url through the optional proxy in sproxy and sport, using credentials
		/// from suser and spass or the default ones; a non-null payload goes as a form-encoded
		/// POST, and null sends no body. Returns the response body, or on any failure an HTML
		/// snippet holding the error text, so no exception leaves this method.
		/// </summary>
		public string getPage(String url, String payload) {
			System.Net.WebResponse response = null;
			String response_text = "";
			try {
				// make the http request
				System.Net.ServicePointManager.Expect100Continue = false;
				// #optimizing the connection by not waiting for 100 responses from the server
				System.Net.WebRequest request = System.Net.WebRequest.Create(url);
				// When both proxy fields are set, sport must parse as an integer; otherwise
				// int.Parse throws and the error snippet is returned.
				if (sproxy.Length > 0 && sport.Length > 0) {
					request.Proxy = new System.Net.WebProxy(sproxy, int.Parse(sport));
				}
				// Default credentials are set first and replaced only when both user and password
				// are non-empty.
				request.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
				if (suser.Length > 0 && spass.Length > 0) {
					request.Proxy.Credentials = new System.Net.NetworkCredential(suser, spass);
				}

				request.ContentType = "application/x-www-form-urlencoded";

				System.Text.StringBuilder output = new System.Text.StringBuilder();
				// Only the text between ?, = and & is URL-encoded; the delimiters themselves are
				// copied unchanged.
				char[] delim = { '?', '=', '&' };
				byte[] bytes = null;

				if (payload != null) {
					request.Method = "POST";
					// split the query string into blocks separated by ? or = or &
					// we then UrlEncode each block
					for (int indexStart = 0; indexStart < payload.Length;) {
						// Example: "a b=c&d" becomes "a+b=c&d"; a trailing delimiter ends the loop
						// with indexStart equal to the length.
						int indexEnd = payload.IndexOfAny(delim, indexStart);
						if (indexEnd == -1) {
							output.Append(System.Web.HttpUtility.UrlEncode(payload.Substring(indexStart, payload.Length - indexStart)));
							break;
						}

						output.Append(System.Web.HttpUtility.UrlEncode(payload.Substring(indexStart, indexEnd - indexStart)));
						output.Append(payload.Substring(indexEnd, 1));
						indexStart = indexEnd + 1;
					}

					// the POST method requires that the payload be placed in the request Stream
					bytes = System.Text.Encoding.UTF8.GetBytes(output.ToString());
					// The length is set before GetRequestStream opens the body stream.
					request.ContentLength = bytes.Length;
					System.IO.Stream outStream = request.GetRequestStream();
					outStream.Write(bytes, 0, bytes.Length);
					outStream.Close();
				}
				else {
					// Without a payload the request keeps its default method and declares an empty
					// body.
					request.ContentLength = 0;
				}

				// get the response message
				response = request.GetResponse();
				// convert the response message Stream to text
				System.IO.Stream responseStream = response.GetResponseStream();
				// The body is decoded as ASCII, so any byte above 127 comes out as '?'.
				System.Text.Encoding res_enc = System.Text.Encoding.GetEncoding("ascii");
				System.IO.StreamReader readStream = new System.IO.StreamReader(responseStream, res_enc);
				char[] read = new char[256];
				// Reads chunks of up to 256 characters until Read returns 0 at the end of the
				// stream.
				int count = readStream.Read(read, 0, 256);
				while (count > 0) {
					string str = new String(read, 0, count);
					response_text += str;
					count = readStream.Read(read, 0, 256);
				}

			} catch (Exception ex) {
				int inPos = ex.ToString().LastIndexOf(" in ");
				int slashPos = ex.ToString().LastIndexOf("\\");
				string err = inPos >= 0 && slashPos > inPos ? ex.ToString().Remove(inPos + 4, slashPos - inPos - 3) : ex.ToString();
				response_text = "<html><body>\r\n" + err + "\r\nEroare de transmisie</body></html>";
			} finally {
				// response is null when the failure came before GetResponse returned, so only a
				// received response is closed.
				if (response != null) {
					// close the response
					response.Close();
				}
			}
			return response_text;
		}

		/// <summary>
		/// Parses a packed degrees-and-minutes number into signed arc-seconds: the digits above the
		/// last six are whole degrees, and the last six divided by 10000 are minutes. Example:
		/// "44265000" gives 44 degrees and 26.5 minutes, so 158400 + 1590 = 159990; "-44265000"
		/// gives -159990.
		/// </summary>
		internal double ParseCoordinateToSeconds(string ll) {
			double nr = Double.Parse(ll);
			// The sign is set aside first so that Floor works on the magnitude; flooring a
			// negative value would round toward the wrong degree.
			double semn = nr >= 0 ? 1 : -1;
			nr = Math.Abs(nr);
			double grade = Math.Floor(nr / 1000000);
			double minute = (nr - grade * 1000000) / 10000;
			return semn * (grade * 3600 + minute * 60);
		}

		/// <summary>
		/// Formats a duration in seconds as days, hours, minutes and seconds, dropping leading zero
		/// units but keeping inner ones. Example: 90061 gives "1d 1h 1m 1s", 3725 gives "1h 2m 5s"
		/// and 42 gives "42s"; fractions of a second are truncated.
		/// </summary>
		internal string SecondsToTimeText(double s) {
			int dinsec = (int)Math.Floor(s / 86400);
			int orinsec = (int)Math.Floor((s - dinsec * 86400) / 3600);
			int mininsec = (int)Math.Floor((s - dinsec * 86400 - orinsec * 3600) / 60);
			int secsec = (int)s - dinsec * 86400 - orinsec * 3600 - mininsec * 60;
			string rez = "";
			if (dinsec > 0) {
				rez = dinsec.ToString() + "d " + orinsec.ToString() + "h " + mininsec.ToString() + "m " + secsec.ToString() + "s";
			}
			else {
				if (orinsec > 0) {
					rez = orinsec.ToString() + "h " + mininsec.ToString() + "m " + secsec.ToString() + "s";
				}
				else {
					if (mininsec > 0) {
						rez = mininsec.ToString() + "m " + secsec.ToString() + "s";
					}
					else {
						rez = secsec.ToString() + "s";
					}
				}
			}
			return rez;
		}

		internal double sec_rad(double unghi) {
			// 648000 is 180 × 3600, the number of arc-seconds in π radians.
			return unghi * Math.PI / 648000;
		}

		/// <summary>
		/// Formats arc-seconds as degrees, minutes and seconds, with seconds rounded to two places.
		/// Example: 159990 gives "44g26m30s".
		/// </summary>
		internal string SecondsToGeoText(double unghi) {
			double g = Math.Floor(unghi / 3600);
			double m = Math.Floor((unghi - g * 3600) / 60);
			double s = Math.Round(unghi - g * 3600 - m * 60, 2);
			return g.ToString() + "g" + m.ToString() + "m" + s.ToString() + "s";
		}

		/// <summary>
		/// Great-circle distance between two points given in arc-seconds, using the spherical law
		/// of cosines on a sphere of radius 6366000; the result is in that radius's units.
		/// </summary>
		internal double DistanceBetweenPoints(double latitudine1, double longitudine1, double latitudine2, double longitudine2) {
			// Identical points return 0 directly, because rounding can push the Acos argument just
			// above 1, which would give NaN.
			if (latitudine1 == latitudine2 && longitudine1 == longitudine2) {
				return 0;
			}
			else {
				return 6366000 * Math.Acos(Math.Cos(sec_rad(latitudine1)) * Math.Cos(sec_rad(latitudine2)) * Math.Cos(sec_rad(longitudine2) - sec_rad(longitudine1)) + Math.Sin(sec_rad(latitudine1)) * Math.Sin(sec_rad(latitudine2)));
			}
		}

		/// <summary>
		/// Shifts (xx, yy) relative to the centre (CX, CY), scales the offsets by px and py, and
		/// rotates them by the given degrees, minutes and seconds. With sens "S" the result is
		/// [dx·cosθ + dy·sinθ, dy·cosθ − dx·sinθ]; any other sens uses 2π − θ and turns the other
		/// way. Example: 90° with dx 1 and dy 0 gives [0, -1] for "S" and [0, 1] otherwise.
		/// </summary>
		internal double[] rototrans(double xx, double yy, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens) {
			// calculul sinusului si cosinusului unghiului
			double theta = (3600 * grade + 60 * minute + secunde) * Math.PI / 648000;
			theta = sens == "S" ? theta : (2 * Math.PI) - theta;
			double incrx = (xx - CX) * px;
			// The y offset is CY - yy, so it grows as yy decreases.
			double incry = (CY - yy) * py;
			return new double[] { incrx * Math.Cos(theta) + incry * Math.Sin(theta), incry * Math.Cos(theta) - incrx * Math.Sin(theta) };
		}
	}
}
