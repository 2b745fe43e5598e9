/*
 * Swaps a movie file under Program Files for a copy embedded in the program's resources, and swaps
 * it back. Button3 renames the installed StartupMovie.bik to StartupMovie_backup.bik and writes
 * the embedded movie in its place. Button1 deletes that replacement and renames the backup back.
 * The backup file is the only state the buttons share: on load, its presence decides whether
 * Button3 starts enabled, and each click disables its own button and enables the other. Each step
 * picks the install root by testing whether a "Program Files (x86)" folder exists.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Application
{
	public partial class Form1 : Form
	{
		[DebuggerNonUserCode]
		public Form1()
		{
			// Handlers are attached before InitializeComponent so they are in place before the
			// form is first shown.
			Load += Form1_Load;
			MouseDown += Form1_MouseDown;
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				// The components container is only disposed on an explicit Dispose, not from the
				// finalizer path.
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				// Runs in finally so the base form is still released if disposing the container
				// throws.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Reports whether a file can be found and read: FileLen throws on a missing file, and any
		/// exception is mapped to false, so a file that cannot be accessed also counts as absent.
		/// </summary>
		private bool FileExist(string path)
		{
			try
			{
				// The returned length is discarded; only whether the call throws matters.
				FileSystem.FileLen(path);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Undoes Button3_Click, but only where a backup exists; without one the current
		/// StartupMovie.bik is left untouched.
		/// </summary>
		private void Button1_Click(object sender, EventArgs e)
		{
			// "&" is a non-short-circuit And, so FileExist runs even when the directory test is
			// false. The x86 and non-x86 branches exclude each other, so one root is acted on per
			// click.
			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				// The replacement must be deleted before the rename below, because a rename onto
				// an existing file name would fail.
				FileSystem.Kill(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik");
			}

			if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				FileSystem.Kill(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik");
			}

			// This repeats the test above, which still holds after the delete, so the rename
			// follows on the same root.
			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				FileSystem.Rename(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik");
			}

			if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				FileSystem.Rename(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik");
			}

			// Swaps which action is available, so the next click can only install the replacement
			// again.
			Button1.Enabled = false;
			Button3.Enabled = true;
		}

		/// <summary>
		/// Installs the embedded movie, keeping the original as StartupMovie_backup.bik. Example:
		/// on a system with "Program Files (x86)", only the x86 branches below run, ending with a
		/// freshly written x86 StartupMovie.bik.
		/// </summary>
		private void Button3_Click(object sender, EventArgs e)
		{
			// The rename is skipped when no original exists, and the replacement is still written.
			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik"))
			{
				FileSystem.Rename(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik");
			}

			if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik"))
			{
				FileSystem.Rename(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik");
			}

			// CreateDirectory does nothing if the Movies folder already exists and creates any
			// missing parent folders otherwise.
			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\"))
			{
				Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies");
				// File number 1 is opened, written and closed within these three lines. Because
				// the original was renamed away first, the write starts on a new file rather than
				// overwriting part of an old one.
				FileSystem.FileOpen(1, System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik", OpenMode.Binary);
				// With record number -1, the bytes go at the current position, which is the start
				// of the newly opened file.
				FileSystem.FilePut(1, My.Resources.Resources.StartupMovie, -1L, false, false);
				FileSystem.FileClose(1);
			}

			if (!Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\"))
			{
				Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies");
				FileSystem.FileOpen(1, System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie.bik", OpenMode.Binary);
				FileSystem.FilePut(1, My.Resources.Resources.StartupMovie, -1L, false, false);
				FileSystem.FileClose(1);
			}

			// Mirrors Button1_Click so that only the undo action stays available.
			Button3.Enabled = false;
			Button1.Enabled = true;
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			// Ends the whole application at once rather than closing just this form.
			ProjectData.EndApp();
		}

		/// <summary>
		/// Sets the window title and decides whether the install button starts enabled, based only
		/// on whether a backup already exists.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			Text = "Mirror's Edge - No Intro Fix";
			// Both roots are checked in turn, so if both Movies folders exist the non-x86 checks
			// run last and their result wins. If neither folder exists, Button3 keeps the state
			// set by the designer.
			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				Button3.Enabled = false;
			}

			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies") & !FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + " (x86)\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				Button3.Enabled = true;
			}

			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies") & FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				Button3.Enabled = false;
			}

			if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies") & !FileExist(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\EA Games\\Mirror's Edge\\TdGame\\Movies\\StartupMovie_backup.bik"))
			{
				Button3.Enabled = true;
			}
		}

		/// <summary>
		/// Lets the user drag the window by pressing the left mouse button anywhere on the form's
		/// client area.
		/// </summary>
		private void Form1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Mouse capture is released so the press can be re-sent to the window as if it
				// were on the title bar.
				ReleaseCapture();
				int lParam = 0;
				// Sends WM_NCLBUTTONDOWN with HTCAPTION, so the system starts its normal title-bar
				// move loop. The return value is ignored.
				_ = SendMessage(Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, ref lParam);
			}
		}

		[DllImport("user32", EntryPoint = "ReleaseCapture", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int ReleaseCapture();

		[DllImport("user32", EntryPoint = "SendMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int SendMessage(int hwnd, int wMsg, int wParam, ref int lParam);

		[DllImport("USER32", EntryPoint = "SetWindowPos", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern void SetWindowPos(long hWnd, long hWndInsertAfter, long X, long Y, long cx, long cy, long wFlags);

		/// <summary>
		/// HTCAPTION (2) and WM_NCLBUTTONDOWN (161, which is 0xA1) are the standard Windows values
		/// for a title-bar hit and a non-client left-button press.
		/// </summary>
		private const int HTCAPTION = 2;
		private const int WM_NCLBUTTONDOWN = 161;
		private const int HWND_TOPMOST = -1;
		private const int HWND_NOTOPMOST = -2;
		private const int SWP_NOSIZE = 1;
		private const int SWP_NOMOVE = 2;
		private const int SWP_NOACTIVATE = 16;
		private const int SWP_SHOWWINDOW = 64;
	}
}
