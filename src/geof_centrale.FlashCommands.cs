/*
 * Reacts to commands raised by the embedded Shockwave Flash control, chiefly the one sent when a
 * zone drawing is finished. On that command the form captures the control's drawn area as a
 * bitmap. It then writes a .tif image, a .txt point line, a .mas list of lst_masini entries and,
 * in line mode, a .lnl value, all under geofencing_centrale/<cbx_harta text>/<cbx_geof text>. Next
 * it reads six values from getidzona and, for each of two servers whose flag is "1", either
 * re-uploads the files under an existing id or registers the zone and uploads under the id the
 * server returns. Uploads go through copies in temp named after that id, which are removed
 * afterwards, and refreshgz runs last.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;
using SELNODEX;
using Joaqs.UI;
using AxShockwaveFlashObjects;
using System.Net.NetworkInformation;
namespace SELNODEX
{
	public partial class geof_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// The movie passes a command name and a single string argument: e.command picks the case,
		/// and e.args carries a payload whose meaning depends on that command.
		/// </summary>
		private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
		{
			switch (e.command)
			{
				// newzone stores e.args in cbx_harta. That text is the subfolder name every later
				// gatasave reads and writes, so zones saved after this go to the new folder.
				case "newzone":
					cbx_harta.Text = e.args;
					break;
				case "gatasave":
					// Only the exact strings "0", "1" and "2" are rejected with a message; any
					// other e.args, such as "3" or a list of points, falls through to the save
					// path.
					if (e.args == "0" || e.args == "1" || e.args == "2")
					{
						MessageBox.Show("Only " + e.args + " points cannot define a geofence!!");
					}
					else
					{
						// Restoring the window, raising it, moving it to the top-left corner and
						// repainting puts the Flash control on screen. The copy below then reads
						// its drawn pixels rather than whatever was covering it.
						this.WindowState = FormWindowState.Normal;
						this.SetTopLevel(true);
						this.SetDesktopLocation(0, 0);
						this.Refresh();
						// A 600x600 bitmap is filled by BitBlt from the control's device context
						// into the bitmap's device context. Both handles are released before
						// either Graphics object is used again.
						Graphics gr = axShockwaveFlash1.CreateGraphics();
						Image img = new Bitmap(600, 600, gr);
						Graphics tgr = Graphics.FromImage(img);
						IntPtr dc1 = gr.GetHdc();
						IntPtr dc2 = tgr.GetHdc();
						BitBlt(dc2, 0, 0, 600, 600, dc1, 0, 0, 13369376);
						gr.ReleaseHdc(dc1);
						tgr.ReleaseHdc(dc2);
						// The capture is scaled to 1200x1200, doubling each side, and every pixel
						// is then visited column by column.
						Bitmap img2 = new Bitmap(img, 1200, 1200);
						for (int i = 0; i < 1200; i++)
						{
							for (int j = 0; j < 1200; j++)
							{
								// A pixel turns black only when none of its three channels is 255.
								// For example, (200,200,200) becomes black, while (255,0,0) or
								// (0,255,255) keeps its colour because one channel equals 255.
								if (img2.GetPixel(i, j).R != 255 && img2.GetPixel(i, j).G != 255 && img2.GetPixel(i, j).B != 255)
								{
									img2.SetPixel(i, j, Color.FromArgb(0, 0, 0));
								}
							}
						}
						// All four files share the base path geofencing_centrale/<cbx_harta
						// text>/<cbx_geof text>. That folder must already exist, because neither
						// Save nor CreateText creates directories, and an existing file of the
						// same name is overwritten.
						img2.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".tif", System.Drawing.Imaging.ImageFormat.Tiff);
						using (System.IO.StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".txt"))
						{
							// The line is oras, a semicolon, then e.args without its first
							// character and with every ";," shortened to ";". With oras "A" and
							// e.args "x12;,34;,56" it becomes "A;12;34;56".
							file.WriteLine(oras + ";" + e.args.Substring(1).Replace(";,", ";"));
							file.Flush();
						}
						using (System.IO.StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".mas"))
						{
							// Writes one line per lst_masini item, in list order, using each
							// item's ToString; an empty list leaves an empty .mas file.
							for (int i = 0; i < this.lst_masini.Items.Count; i++)
							{
								file.WriteLine(this.lst_masini.Items[i].ToString());
								file.Flush();
							}
						}
						// The movie is signalled through _root.tttharta once the local files are
						// written and before any server work starts.
						axShockwaveFlash1.SetVariable("_root.tttharta", "gata");
						// In line mode the numericUpDown1 value is stored in a .lnl file;
						// otherwise any old .lnl is deleted. Because of this, the .lnl existence
						// checks further down only succeed in line mode.
						if (comboBox1.Text.ToLower() == "line")
						{
							using (System.IO.StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl"))
							{
								file.WriteLine(numericUpDown1.Value.ToString());
								file.Flush();
							}
						}
						else
						{
							if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl"))
							{
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl");
							}

						}
						// getidzona's result is read at indexes 0 to 5, so it needs at least six
						// elements or the indexing throws. Index 2 gates the branch that posts to
						// pb[1] addresses and index 5 the one that posts to server_selnodex;
						// indexes 0 and 3 hold their zone ids, and 1 and 4 their stored type
						// strings.
						string[] zona = getidzona(cbx_geof.Text, cbx_harta.Text);
						string raspunssrv = "";
						string raspunsbeac = "";
						string tiprasps = "";
						if (zona[2] == "1")
						{
							// Int32.Parse throws on a non-numeric id. A positive id updates the
							// existing zone, zero registers a new one, and a negative id skips
							// this server entirely.
							if (Int32.Parse(zona[0]) > 0)
							{
								// Each local file is copied into temp under the zone id, so the
								// upload sends it under that name; for id 57 this gives
								// temp/57.mas, temp/57.txt and temp/57.tif. An existing temp copy
								// is overwritten.
								string sourceFile = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".mas";
								System.IO.File.Copy(sourceFile, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".mas", true);
								string sourceFile1 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".txt";
								System.IO.File.Copy(sourceFile1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".txt", true);
								string sourceFile2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".tif";
								System.IO.File.Copy(sourceFile2, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".tif", true);
								string sourceFile3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl";
								if (File.Exists(sourceFile3))
								{
									System.IO.File.Copy(sourceFile3, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".lnl", true);
								}
								//update harta
								tiprasps = zona[1];
								// The .mas, .txt and .tif are sent first and their replies
								// appended to raspunssrv, then their temp copies are deleted; the
								// .lnl is uploaded and deleted only in line mode.
								raspunssrv = UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", zona[0] + ".mas", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
								raspunssrv += UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", zona[0] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
								raspunssrv += UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", zona[0] + ".tif", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".mas");
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".txt");
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".tif");
								// updgeof is posted only when the drawing mode differs from the
								// type the server holds. If tip 0 is stored but the mode is now
								// line, it sends oldtip=0&newtip=1; the reverse sends
								// oldtip=1&newtip=0; a matching type posts nothing.
								if (comboBox1.Text.ToLower() == "line")
								{
									raspunssrv += UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", zona[0] + ".lnl", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
									System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[0] + ".lnl");
									if (tiprasps == "0")
									{
										raspunssrv += postPage(pb[1] + "/central/updgeof.php", "idz=" + zona[0] + "&oldtip=0&newtip=1");
									}
								}
								else
								{
									if (tiprasps == "1")
									{
										raspunssrv += postPage(pb[1] + "/central/updgeof.php", "idz=" + zona[0] + "&oldtip=1&newtip=0");
									}
								}
								// This message is shown regardless of what the upload replies
								// contain.
								MessageBox.Show("The geofence was successfuly updated on your central server");
							}
							else
								if (Int32.Parse(zona[0]) == 0)
								{
									// tip is "1" for line mode and "0" otherwise, the same coding
									// the updgeof calls use.
									string tiip = "0";
									if (comboBox1.Text.ToLower() == "line")
									{
										tiip = "1";
									}
									// upsloggeofpuncte must hold at least two tab-separated
									// fields, sent as user and pass; with fewer, reading
									// userlog[1] throws.
									string[] userlog = upsloggeofpuncte.Split('\t');
									raspunssrv = postPage(pb[1] + "/central/addgeof.php", "nume=" + cbx_geof.Text + "&harta=" + cbx_harta.Text + "&firma=" + firma + "&user=" + userlog[0] + "&pass=" + userlog[1] + "&tip=" + tiip);
									// The reply is accepted only if it contains no "Transmission
									// error", has a "(" followed later by a ")", and the text
									// between them holds no character invalid in a file name. For
									// "added (57)" the new id is 57. A rejected reply uploads
									// nothing and shows no message.
									if (raspunssrv.IndexOf("Transmission error") < 0 && raspunssrv.IndexOf("(") >= 0 && raspunssrv.IndexOf(")") > raspunssrv.IndexOf("(") && raspunssrv.Substring(raspunssrv.IndexOf("(") + 1, raspunssrv.IndexOf(")") - raspunssrv.IndexOf("(") - 1).IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
									{
										string idzonacentrala = raspunssrv.Substring(raspunssrv.IndexOf("(") + 1, raspunssrv.IndexOf(")") - raspunssrv.IndexOf("(") - 1);
										string sourceFile = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".mas";
										System.IO.File.Copy(sourceFile, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".mas", true);
										string sourceFile1 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".txt";
										System.IO.File.Copy(sourceFile1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".txt", true);
										string sourceFile2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".tif";
										System.IO.File.Copy(sourceFile2, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".tif", true);
										string sourceFile3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl";
										if (File.Exists(sourceFile3))
										{
											System.IO.File.Copy(sourceFile3, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".lnl", true);
										}
										// The same copy, upload and delete order as the update
										// path runs here under the new id. No updgeof call
										// follows, since the type was already sent with the add
										// request.
										raspunssrv = UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", idzonacentrala + ".mas", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
										raspunssrv += UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", idzonacentrala + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
										raspunssrv += UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", idzonacentrala + ".tif", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
										System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".mas");
										System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".txt");
										System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".tif");
										if (comboBox1.Text.ToLower() == "line")
										{
											raspunssrv += UploadFilesToRemoteUrl(pb[1] + "/central/upload.php?updir=geozone", idzonacentrala + ".lnl", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
											System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".lnl");
										}
										MessageBox.Show("The geofence was successfuly added on your central server");
									}
								}
						}
						// The server_selnodex branch repeats the same logic, driven by zona[5],
						// zona[3] and zona[4], with replies gathered in raspunsbeac. When both
						// flags are "1", both branches run, the pb[1] one first.
						if (zona[5] == "1")
						{
							if (Int32.Parse(zona[3]) > 0)
							{
								string sourceFile = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".mas";
								System.IO.File.Copy(sourceFile, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".mas", true);
								string sourceFile1 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".txt";
								System.IO.File.Copy(sourceFile1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".txt", true);
								string sourceFile2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".tif";
								System.IO.File.Copy(sourceFile2, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".tif", true);
								string sourceFile3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl";
								if (File.Exists(sourceFile3))
								{
									System.IO.File.Copy(sourceFile3, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".lnl", true);
								}
								//update harta
								tiprasps = zona[4];
								// Same order as the first server: three uploads, removal of their
								// temp copies, then the .lnl upload and any type change in line
								// mode only.
								raspunsbeac = UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", zona[3] + ".mas", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
								raspunsbeac += UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", zona[3] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
								raspunsbeac += UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", zona[3] + ".tif", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".mas");
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".txt");
								System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".tif");
								if (comboBox1.Text.ToLower() == "line")
								{
									raspunsbeac += UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", zona[3] + ".lnl", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
									System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + zona[3] + ".lnl");
									if (tiprasps == "0")
									{
										raspunsbeac += postPage(server_selnodex + "/central/updgeof.php", "idz=" + zona[3] + "&oldtip=0&newtip=1");
									}
								}
								else
								{
									if (tiprasps == "1")
									{
										raspunsbeac += postPage(server_selnodex + "/central/updgeof.php", "idz=" + zona[3] + "&oldtip=1&newtip=0");
									}
								}
								MessageBox.Show("The geofence was successfuly updated on central server");
							}
							else
								if (Int32.Parse(zona[3]) == 0)
								{
									// Registration mirrors the first server's, except that the new
									// id is taken from the bracketed part of raspunsbeac.
									string tiip = "0";
									if (comboBox1.Text.ToLower() == "line")
									{
										tiip = "1";
									}
									string[] userlog = upsloggeofpuncte.Split('\t');
									raspunsbeac = postPage(server_selnodex + "/central/addgeof.php", "nume=" + cbx_geof.Text + "&harta=" + cbx_harta.Text + "&firma=" + firma + "&user=" + userlog[0] + "&pass=" + userlog[1] + "&tip=" + tiip);
									if (raspunsbeac.IndexOf("Transmission error") < 0 && raspunsbeac.IndexOf("(") >= 0 && raspunsbeac.IndexOf(")") > raspunsbeac.IndexOf("(") && raspunsbeac.Substring(raspunsbeac.IndexOf("(") + 1, raspunsbeac.IndexOf(")") - raspunsbeac.IndexOf("(") - 1).IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
									{
										string idzonacentrala = raspunsbeac.Substring(raspunsbeac.IndexOf("(") + 1, raspunsbeac.IndexOf(")") - raspunsbeac.IndexOf("(") - 1);
										string sourceFile = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".mas";
										System.IO.File.Copy(sourceFile, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".mas", true);
										string sourceFile1 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".txt";
										System.IO.File.Copy(sourceFile1, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".txt", true);
										string sourceFile2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".tif";
										System.IO.File.Copy(sourceFile2, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".tif", true);
										string sourceFile3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + cbx_harta.Text + Path.DirectorySeparatorChar + cbx_geof.Text + ".lnl";
										if (File.Exists(sourceFile3))
										{
											System.IO.File.Copy(sourceFile3, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".lnl", true);
										}
										raspunsbeac = UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", idzonacentrala + ".mas", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
										raspunsbeac += UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", idzonacentrala + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
										raspunsbeac += UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", idzonacentrala + ".tif", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
										System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".mas");
										System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".txt");
										System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".tif");
										if (comboBox1.Text.ToLower() == "line")
										{
											raspunsbeac += UploadFilesToRemoteUrl(server_selnodex + "/central/upload.php?updir=geozone", idzonacentrala + ".lnl", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp");
											System.IO.File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + idzonacentrala + ".lnl");
										}
										MessageBox.Show("The geofence was successfuly added on central server");
									}
								}
						}
						// refreshgz runs after every save that passed the point-count check,
						// whether or not either server was contacted.
						refreshgz();
					}
					break;
				case "gatadelete":
					// gatadelete only shows a message; no local or server file is touched here.
					MessageBox.Show("The geofence was deleted");
					break;
				// cerere, altceva and any unrecognised command are received and ignored.
				case "cerere":
					break;
				case "altceva":
					break;
				default:
					break;
			}
		}
	}
}
