/*
 * Scans a directory for files whose extensions belong to a fixed set of types and passes each
 * match to the subscribers of AddNewRow, while a borderless form shows an animated waiting bar.
 * The caller fills the public fields (dirInf, Pattern, oSrchOp, bExt and the per-type flags)
 * before the form loads. On Load a separate thread runs SearchFiles_new, which filters the files
 * of dirInf and, for AllDirectories, recurses into each subdirectory. The Stop button sets bAbort,
 * which the walk checks after each match and each subdirectory. When the walk ends, the thread
 * sets DialogResult to OK.
 */
namespace Obsaro
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Threading;
	using System.Runtime.CompilerServices;

	public class frmStatus : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private GlassButton btnStop;
		private System.Windows.Forms.Panel panel1;
		private Syncfusion.Windows.Forms.Tools.ProgressBarAdv prgsBarScanning;
		/// <summary>
		/// Passed to GetFiles as the search pattern. The extension test runs afterwards, so the
		/// pattern can only narrow the set of files.
		/// </summary>
		public string Pattern = "";
		/// <summary>
		/// Holds the combined AddNewRow handlers. During a Load-started search they run on the
		/// search thread, so any handler that touches controls has to marshal to the UI thread.
		/// </summary>
		private frmStatus.AddRow li;
		public frmFileBrowse frmBrowse;
		private System.ComponentModel.BackgroundWorker bgWorkerLoadFiles;
		private Thread th;
		/// <summary>
		/// Directory being scanned. The recursion reads this field, not a parameter, and reassigns
		/// it to each subdirectory.
		/// </summary>
		public System.IO.DirectoryInfo dirInf;
		/// <summary>
		/// Only AllDirectories causes recursion. Any other value scans the starting directory
		/// alone.
		/// </summary>
		public System.IO.SearchOption oSrchOp;
		/// <summary>
		/// Each flag admits one extension, but only while bExt is false.
		/// </summary>
		public bool bSCDFile;
		public bool bICDFile;
		public bool bCIDFile;
		public bool bGSXFile;
		public bool bGCXFile;
		public bool bGSX2File;
		public bool bGCX2File;
		/// <summary>
		/// When true, all ten listed extensions are accepted and the per-type flags are ignored.
		/// </summary>
		public bool bExt;
		public bool bIIDFile;
		public bool bSEDFile;
		public bool bDPJTFile;
		/// <summary>
		/// Written by the Stop button on the UI thread and read by the search thread between
		/// matches and subdirectories.
		/// </summary>
		private bool bAbort;

		public frmStatus(frmFileBrowse frm)
		{
			frmBrowse = frm;
			InitializeComponent();
			GStaticVars.SetTheme(this);
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.prgsBarScanning = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
			this.btnStop = new GlassButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bgWorkerLoadFiles = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.prgsBarScanning)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// prgsBarScanning
			// 
			this.prgsBarScanning.BackGradientEndColor = System.Drawing.Color.White;
			this.prgsBarScanning.BackGradientStartColor = System.Drawing.Color.LightGray;
			this.prgsBarScanning.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.FullGradientStyle;
			this.prgsBarScanning.BackMultipleColors = new System.Drawing.Color[0];
			this.prgsBarScanning.BackSegments = false;
			this.prgsBarScanning.BackTubeEndColor = System.Drawing.Color.WhiteSmoke;
			this.prgsBarScanning.BackTubeStartColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.prgsBarScanning.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(122)), ((System.Byte)(150)), ((System.Byte)(223)));
			this.prgsBarScanning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.prgsBarScanning.CustomWaitingRender = false;
			this.prgsBarScanning.FontColor = System.Drawing.Color.DimGray;
			this.prgsBarScanning.ForegroundImage = null;
			this.prgsBarScanning.GradientEndColor = System.Drawing.Color.AliceBlue;
			this.prgsBarScanning.GradientStartColor = System.Drawing.Color.PowderBlue;
			this.prgsBarScanning.Location = new System.Drawing.Point(5, 4);
			this.prgsBarScanning.MultipleColors = new System.Drawing.Color[0];
			this.prgsBarScanning.Name = "prgsBarScanning";
			this.prgsBarScanning.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingStyle;
			this.prgsBarScanning.SegmentWidth = 40;
			this.prgsBarScanning.Size = new System.Drawing.Size(420, 28);
			this.prgsBarScanning.Step = 20;
			this.prgsBarScanning.TabIndex = 38;
			this.prgsBarScanning.Tag = "Scanning...";
			this.prgsBarScanning.Text = "Scanning...";
			this.prgsBarScanning.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Centered;
			this.prgsBarScanning.ThemesEnabled = true;
			this.prgsBarScanning.TubeEndColor = System.Drawing.Color.Chartreuse;
			this.prgsBarScanning.TubeStartColor = System.Drawing.Color.MediumSeaGreen;
			this.prgsBarScanning.Value = 5;
			this.prgsBarScanning.Visible = false;
			this.prgsBarScanning.WaitingGradientInterval = 100;
			this.prgsBarScanning.WaitingGradientWidth = 40;
			// 
			// btnStop
			// 
			this.btnStop.BackColor = System.Drawing.Color.Transparent;
			this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnStop.Image = null;
			this.btnStop.Location = new System.Drawing.Point(296, 38);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(129, 28);
			this.btnStop.TabIndex = 0;
			this.btnStop.Text = "Stop Searching ...";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.AliceBlue;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.prgsBarScanning);
			this.panel1.Controls.Add(this.btnStop);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 74);
			this.panel1.TabIndex = 40;
			// 
			// bgWorkerLoadFiles
			// 
			this.bgWorkerLoadFiles.WorkerReportsProgress = true;
			this.bgWorkerLoadFiles.WorkerSupportsCancellation = true;
			this.bgWorkerLoadFiles.DoWork += new DoWorkEventHandler(this.bgWorkerLoadFiles_DoWork);
			this.bgWorkerLoadFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorkerLoadFiles_RunWorkerCompleted);
			this.bgWorkerLoadFiles.ProgressChanged += new ProgressChangedEventHandler(this.bgWorkerLoadFiles_ProgressChanged);
			// 
			// frmStatus
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 74);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmStatus";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmStatus";
			this.Load += new System.EventHandler(this.frmStatus_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStatus_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.prgsBarScanning)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Search Files
		/// <summary>
		/// Starts the search on a dedicated thread rather than the BackgroundWorker, then shows the
		/// waiting animation. Exceptions here are only logged.
		/// </summary>
		private void frmStatus_Load(object sender, System.EventArgs e)
		{
			try 
			{
				bgWorkerLoadFiles.WorkerSupportsCancellation = true;
				th = new Thread(new ThreadStart(thDis));
				th.Start();

				prgsBarScanning.WaitingGradientEnabled = true;
				prgsBarScanning.Visible = true;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Thread entry point. DialogResult becomes OK whether the search returns normally or
		/// throws.
		/// </summary>
		private void thDis()
		{
			try
			{
				SearchFiles_new();
				bAbort = false;
				this.DialogResult = DialogResult.OK;
			}
			catch
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Setting bAbort makes the running search return at its next check and unwind through
		/// every recursion level.
		/// </summary>
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			bAbort = true;

			while (bAbort == false)
			{
				this.bgWorkerLoadFiles.CancelAsync();
				this.DialogResult = DialogResult.OK;
				this.Close();
				break;
			}
		}

		private void frmStatus_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Runs the same search as thDis, for use when the worker is started.
		/// </summary>
		private void bgWorkerLoadFiles_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			SearchFiles_new();
			Thread.Sleep(100);
		}

		private void bgWorkerLoadFiles_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			
		}

		private void bgWorkerLoadFiles_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			Thread.Sleep(100);
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Same walk as SearchFiles_new, but it always filters through the per-type flags and has
		/// no bExt branch.
		/// </summary>
		private void SearchFiles()
		{
			System.IO.FileInfo[] oFileInfCol = null;
			System.IO.DirectoryInfo[] oSubDirectory;
			int nCount = 0;

			try
			{
				if (bAbort == true)
				{
					return;
				}
				try
				{
					// If listing fails, the exception is swallowed and oFileInfCol stays null, so
					// this directory and its subdirectories are skipped.
					oFileInfCol = dirInf.GetFiles(this.Pattern);
				}
				catch {}

				nCount = 0;
				if (oFileInfCol == null)
				{
					return;
				}
				foreach (FileInfo FileInf in oFileInfCol)
				{
					nCount += 1;
					if ((FileInf.Extension.ToLower().Equals(".cid") && bCIDFile) || 
						(FileInf.Extension.ToLower().Equals(".gcx") && bGCXFile) || 
						(FileInf.Extension.ToLower().Equals(".gsx") && bGSXFile) || 
						(FileInf.Extension.ToLower().Equals(".icd") && bICDFile) || 
						(FileInf.Extension.ToLower().Equals(".scd") && bSCDFile) || 
						(FileInf.Extension.ToLower().Equals(".gcx2") && bGCX2File) || 
						(FileInf.Extension.ToLower().Equals(".gsx2") && bGSX2File) || 
						(FileInf.Extension.ToLower().Equals(".iid") && bIIDFile) || 
						(FileInf.Extension.ToLower().Equals(".sed") && bSEDFile) ||
                        (FileInf.Extension.ToLower().Equals(".dpjt") && bDPJTFile))
					{
						// Each match adds a 2 ms pause, so 500 matches add at least one second.
						Thread.Sleep(2);

						if (li != null)
						{
							li(FileInf);
						}

						if (bAbort == true)
						{
							return;
						}
					} 
				}
				// Now find all the subdirectories under this directory.
				if (oSrchOp == System.IO.SearchOption.AllDirectories)
				{
					oSubDirectory = null;
					try
					{
						oSubDirectory = dirInf.GetDirectories();
					}
					catch {}

					if (oSubDirectory != null)
					{
						foreach (System.IO.DirectoryInfo oSubDir in oSubDirectory)
						{
							// Resursive call for each subdirectory.
							dirInf = oSubDir;
							SearchFiles();
							if (bAbort == true)
							{
								return;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		private void SearchFiles_new()
		{
			System.IO.FileInfo[] oFileInfCol = null;
			System.IO.DirectoryInfo[] oSubDirectory;
			int nCount = 0;

			try
			{
				if (bAbort == true)
				{
					return;
				}
				try
				{
					// A directory that cannot be listed is skipped along with all its
					// subdirectories, because the method returns before recursing.
					oFileInfCol = dirInf.GetFiles(this.Pattern);
				}
				catch {}

				nCount = 0;
				if (oFileInfCol == null)
				{
					return;
				}
				if (bExt == false)
				{
					foreach (FileInfo FileInf in oFileInfCol)
					{
						nCount += 1;
						// Lowercasing makes "A.CID" match ".cid". Extension is compared whole, so
						// "a.gcx2" matches only ".gcx2" and never ".gcx".
						if ((FileInf.Extension.ToLower().Equals(".cid") && bCIDFile) || 
							(FileInf.Extension.ToLower().Equals(".gcx") && bGCXFile) || 
							(FileInf.Extension.ToLower().Equals(".gsx") && bGSXFile) || 
							(FileInf.Extension.ToLower().Equals(".icd") && bICDFile) || 
							(FileInf.Extension.ToLower().Equals(".scd") && bSCDFile) || 
							(FileInf.Extension.ToLower().Equals(".gcx2") && bGCX2File) || 
							(FileInf.Extension.ToLower().Equals(".gsx2") && bGSX2File) || 
							(FileInf.Extension.ToLower().Equals(".iid") && bIIDFile) || 
							(FileInf.Extension.ToLower().Equals(".sed") && bSEDFile) ||
                            (FileInf.Extension.ToLower().Equals(".dpjt") && bDPJTFile))
						{
							Thread.Sleep(2);

							if (li != null)
							{
								li(FileInf);
							}

							if (bAbort == true)
							{
								return;
							}
						} 
					}
				}
				else
				{
					foreach (FileInfo FileInf in oFileInfCol)
					{
						nCount += 1;
						// Ignores the per-type flags. Any of the ten extensions qualifies.
						if ((FileInf.Extension.ToLower().Equals(".cid")) || (FileInf.Extension.ToLower().Equals(".gcx")) || 
							(FileInf.Extension.ToLower().Equals(".gsx")) || 
							(FileInf.Extension.ToLower().Equals(".icd")) || 
							(FileInf.Extension.ToLower().Equals(".scd")) || 
							(FileInf.Extension.ToLower().Equals(".gcx2")) || 
							(FileInf.Extension.ToLower().Equals(".gsx2")) ||
							(FileInf.Extension.ToLower().Equals(".iid")) || 
							(FileInf.Extension.ToLower().Equals(".sed"))  ||
                            (FileInf.Extension.ToLower().Equals(".dpjt")))
						{
							Thread.Sleep(2);

							if (li != null)
							{
								li(FileInf);
							}

							if (bAbort == true)
							{
								return;
							}
						}
					}
				}

				// Now find all the subdirectories under this directory.
				if (oSrchOp == System.IO.SearchOption.AllDirectories)
				{
					oSubDirectory = null;
					try
					{
						// A failure listing subdirectories is swallowed and recursion is skipped.
						oSubDirectory = dirInf.GetDirectories();
					}
					catch {}

					if (oSubDirectory != null)
					{
						foreach (System.IO.DirectoryInfo oSubDir in oSubDirectory)
						{
							// Resursive call for each subdirectory.
							dirInf = oSubDir;
							SearchFiles_new();
							if (bAbort == true)
							{
								return;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Other errors are reported in a message box, raised from whichever thread runs
				// the search.
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
		#region Event Handler
		/// <summary>
		/// Signature for handlers that receive each matching file.
		/// </summary>
		public delegate void AddRow(System.IO.FileInfo FileInf);
		/// <summary>
		/// Both accessors are synchronized on the instance, so concurrent add and remove calls do
		/// not lose handlers when li is recombined.
		/// </summary>
		public event frmStatus.AddRow AddNewRow
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				li = li +  value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				li = li -  value;
			}
		}
		#endregion
	}
}
