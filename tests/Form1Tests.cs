/*
 * Drives Form1 against a temporary directory laid out like the game's Movies folder, then checks
 * the files on disk and which button is enabled. Button3 swaps in the embedded movie and keeps the
 * old file as StartupMovie_backup.bik, while Button1 restores the backup and removes it. The
 * constructor and Dispose change the process working directory for each test instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// Each test runs Form1 in a fresh working directory, which stands for Program Files under Mono.
	/// </summary>
	public class Form1Tests : IDisposable
	{
		// Under Mono, Program Files is "" and a backslash is part of a file name (see README).
		private const string Movies = "\\EA Games\\Mirror's Edge\\TdGame\\Movies";
		/// <summary>
		/// Saved before the constructor changes the working directory, so Dispose can put it back.
		/// </summary>
		private readonly string previous = Environment.CurrentDirectory;
		/// <summary>
		/// A random name under the temp folder keeps each test's files apart.
		/// </summary>
		private readonly string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public Form1Tests()
		{
			Directory.CreateDirectory(work);
			// Relative paths used by LayOut and the assertions resolve against this directory.
			Environment.CurrentDirectory = work;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = previous;
			// The recursive delete also removes whatever files Form1 wrote during the test.
			Directory.Delete(work, true);
		}

		// Makes the Movies folder, behind " (x86)\" on the 64-bit branch, and returns its path.
		private static string LayOut(bool x86)
		{
			string folder = (x86 ? " (x86)" : "") + Movies;
			if (x86)
			{
				Directory.CreateDirectory(" (x86)\\");
			}

			Directory.CreateDirectory(folder);
			return folder;
		}

		private static Form1 Shown()
		{
			var form = new Form1();
			// Tests read button state only after Show, when it should match the files on disk.
			form.Show();
			return form;
		}

		[Fact]
		public void StartDisablesIntroOffOnlyWhenTheBackupIsThere()
		{
			string folder = LayOut(true);
			// A present backup means the intro is already off, so Button3 starts disabled; once
			// the backup is deleted, a new form enables it.
			File.WriteAllText(folder + "\\StartupMovie_backup.bik", "original");
			using (Form1 form = Shown())
			{
				Assert.False(form.Button3.Enabled);
			}

			File.Delete(folder + "\\StartupMovie_backup.bik");
			using (Form1 form = Shown())
			{
				Assert.True(form.Button3.Enabled);
			}
		}

		[Fact]
		public void IntroOffKeepsTheOriginalAsBackupAndWritesTheReplacement()
		{
			string folder = LayOut(true);
			File.WriteAllText(folder + "\\StartupMovie.bik", "original");
			using (Form1 form = Shown())
			{
				form.Button3.PerformClick();
				Assert.Equal("original", File.ReadAllText(folder + "\\StartupMovie_backup.bik"));
				// NotEmpty stops the next equality check from passing on two empty arrays.
				Assert.NotEmpty(My.Resources.Resources.StartupMovie);
				Assert.Equal(My.Resources.Resources.StartupMovie, File.ReadAllBytes(folder + "\\StartupMovie.bik"));
				Assert.False(form.Button3.Enabled);
				Assert.True(form.Button1.Enabled);
			}
		}

		[Fact]
		public void IntroOnPutsTheBackupBackOverTheReplacement()
		{
			string folder = LayOut(true);
			File.WriteAllText(folder + "\\StartupMovie.bik", "replacement");
			File.WriteAllText(folder + "\\StartupMovie_backup.bik", "original");
			using (Form1 form = Shown())
			{
				form.Button1.PerformClick();
				Assert.Equal("original", File.ReadAllText(folder + "\\StartupMovie.bik"));
				Assert.False(File.Exists(folder + "\\StartupMovie_backup.bik"));
				Assert.False(form.Button1.Enabled);
				Assert.True(form.Button3.Enabled);
			}
		}

		[Fact]
		public void IntroOffThenOnRestoresTheOriginalWithoutProgramFilesX86()
		{
			// With x86 false, the path has no " (x86)" prefix.
			string folder = LayOut(false);
			File.WriteAllText(folder + "\\StartupMovie.bik", "original");
			using (Form1 form = Shown())
			{
				form.Button3.PerformClick();
				Assert.Equal("original", File.ReadAllText(folder + "\\StartupMovie_backup.bik"));
				form.Button1.PerformClick();
				Assert.Equal("original", File.ReadAllText(folder + "\\StartupMovie.bik"));
				Assert.False(File.Exists(folder + "\\StartupMovie_backup.bik"));
			}
		}

		[Fact]
		public void IntroOnWithoutABackupLeavesTheCurrentMovie()
		{
			string folder = LayOut(false);
			File.WriteAllText(folder + "\\StartupMovie.bik", "current");
			using (Form1 form = Shown())
			{
				// With no backup file, Button1 must leave StartupMovie.bik untouched.
				form.Button1.PerformClick();
				Assert.Equal("current", File.ReadAllText(folder + "\\StartupMovie.bik"));
			}
		}

		[Fact]
		public void LeftPressOnTheBodyDragsWithoutThrowing()
		{
			using (Form1 form = Shown())
			{
				// OnMouseDown is protected, so it is called through reflection; a left press at
				// (2, 2) only has to not throw.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
			}
		}
	}
}
