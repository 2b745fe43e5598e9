using System.Resources;

namespace Application.My.Resources
{
	/// <summary>
	/// The Visual Basic style resources class: the embedded files that Form1 writes to disk.
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Application.My_Project.Resources", typeof(Resources).Assembly);
				}

				return resourceMan;
			}
		}

		/// <summary>
		/// The replacement movie that Form1 writes over StartupMovie.bik to turn the intro off.
		/// </summary>
		internal static byte[] StartupMovie
		{
			get
			{
				return (byte[])ResourceManager.GetObject("StartupMovie");
			}
		}
	}
}
