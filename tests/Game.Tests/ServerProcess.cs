/*
 * Starts the built GameServer from the solution tree with dotnet, asking for port 0 so the system
 * picks free ports, and reads the first line of standard output to learn the TCP port and the HTTP
 * list URL. The path is built from the test binary folder: its name is the target framework and
 * its parent's name is the configuration, so the server build matches the test build. Command
 * writes console lines to the server, and Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

// Runs the game server stand-in as its own process on loopback, on free ports.
public sealed class ServerProcess : IDisposable
{
	Process m_Process;
	public int Port;
	public string ListUrl;

	public ServerProcess()
	{
		string dll = Path.Combine(Root(), "stubs", "GameServer", "bin", Configuration(), Framework(), "GameServer.dll");

		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port 0 --http-port 0");
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		info.UseShellExecute = false;
		m_Process = Process.Start(info);
		// Standard error is read and dropped, so the redirected pipe cannot fill up and block the
		// server.
		m_Process.ErrorDataReceived += (sender, e) => { };
		m_Process.BeginErrorReadLine();
		string line = m_Process.StandardOutput.ReadLine();
		Match match = Regex.Match(line ?? "", @"127\.0\.0\.1:(\d+).*(http://\S+)");
		if (!match.Success)
			throw new InvalidOperationException("server did not start: " + line);
		Port = int.Parse(match.Groups[1].Value);
		ListUrl = match.Groups[2].Value;
	}

	static string BinDir()
	{
		return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
	}

	public static string Framework()
	{
		return Path.GetFileName(BinDir());
	}

	public static string Configuration()
	{
		return Path.GetFileName(Path.GetDirectoryName(BinDir()));
	}

	// The folder of Game.sln.
	public static string Root()
	{
		string root = BinDir();
		while (!File.Exists(Path.Combine(root, "Game.sln")))
			root = Path.GetDirectoryName(root);
		return root;
	}

	// A console command of the server (logout NAME, message TYPE TEXT).
	public void Command(string line)
	{
		m_Process.StandardInput.WriteLine(line);
		m_Process.StandardInput.Flush();
	}

	public void Dispose()
	{
		try
		{
			// The catch covers the InvalidOperationException that Kill throws for a process that
			// has already exited.
			m_Process.Kill();
			m_Process.WaitForExit(2000);
		}
		catch (InvalidOperationException)
		{
		}
	}
}
