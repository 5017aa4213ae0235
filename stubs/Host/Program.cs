// Stands in for Unity's player: starts the program (boot scene, scene "Main", prefabs, servers), runs the frames and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Host
{
	public static class Program
	{
		const float FrameTime = 1f / 60f;

		/// <summary>Reads commands from the file named on the command line, then from standard input, until quit or the input ends.</summary>
		public static int Main(string[] args)
		{
			Boot(FindRoot());
			var lines = new BlockingCollection<string>();
			new Thread(() =>
			{
				if (args.Length > 0) foreach (string l in File.ReadLines(args[0])) lines.Add(l);
				for (string s; (s = Console.ReadLine()) != null;) lines.Add(s);
				lines.CompleteAdding();
			}) { IsBackground = true }.Start();
			while (!UnityEngine.Host.QuitRequested && !lines.IsCompleted)
			{
				while (!UnityEngine.Host.QuitRequested && lines.TryTake(out string line))
				{
					Console.WriteLine("> " + line);
					Console.WriteLine(Commands.Run(line));
				}
				Frames(FrameTime);
			}
			Stop();
			return 0;
		}

		/// <summary>The folder holding Brirerix.sln, above the working folder or the program's.</summary>
		public static string FindRoot()
		{
			foreach (string start in new[] { Environment.CurrentDirectory, AppContext.BaseDirectory })
				for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Brirerix.sln"))) return d.FullName;
			throw new DirectoryNotFoundException("Brirerix.sln not found above " + Environment.CurrentDirectory);
		}

		/// <summary>Starts the program in this process: folders, prefabs, scene "Main", the servers, then the boot scene wakes.</summary>
		public static void Boot(string root)
		{
			Environment.CurrentDirectory = root;
			UnityEngine.Host.ResourcesFolder = Path.Combine(root, "Assets", "Resources");
			UnityEngine.Host.DataFolder = Directory.CreateTempSubdirectory("brirerix-").FullName;
			Placeholders.Register();
			UnityEngine.Host.RegisterScene("Main", scene => Scenes.BuildMain());
			GameServer.Servers.Start(root);
			Scenes.BuildBoot();
		}

		public static void Stop()
		{
			GameServer.Servers.Stop();
		}

		/// <summary>Runs frames at 60 a second, in real time, for the given seconds (at least one frame).</summary>
		public static void Frames(float seconds)
		{
			var clock = Stopwatch.StartNew();
			int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 1; i <= n && !UnityEngine.Host.QuitRequested; i++)
			{
				UnityEngine.Host.Frame();
				int ahead = (int)(i * FrameTime * 1000 - clock.ElapsedMilliseconds);
				if (ahead > 0) Thread.Sleep(ahead);
			}
		}
	}
}
