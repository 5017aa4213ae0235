// Stand-in for SimpleDiskUtils' DiskUtils: the free space, in megabytes, of the disk that holds the program.
using System;
using System.IO;
using System.Linq;

namespace SimpleDiskUtils
{
	public static class DiskUtils
	{
		public static int CheckAvailableSpace(bool isExternalStorage = true)
		{
			string path = Path.GetFullPath(AppContext.BaseDirectory);
			var drive = DriveInfo.GetDrives()
				.Where(d => d.IsReady && path.StartsWith(d.RootDirectory.FullName, StringComparison.Ordinal))
				.OrderByDescending(d => d.RootDirectory.FullName.Length)
				.First();
			return (int)(drive.AvailableFreeSpace / (1024 * 1024));
		}
	}
}
