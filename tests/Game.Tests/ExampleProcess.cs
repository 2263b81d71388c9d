using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

// A second client: the example program as its own process on the same server, with its own
// PlayerPrefs, driven by the commands a player types; each command returns the screen it printed.
public sealed class ExampleProcess : IDisposable
{
	Process m_Process;
	string m_Prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");
	public string Screen;

	public ExampleProcess(ServerProcess server, string login, string password)
	{
		string dll = Path.Combine(ServerProcess.Root(), "example", "bin", ServerProcess.Configuration(), ServerProcess.Framework(), "Example.dll");
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" --list " + server.ListUrl + " --prefs \"" + m_Prefs + "\" --login " + login + " --password " + password);
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.UseShellExecute = false;
		m_Process = Process.Start(info);
		Screen = ReadScreen();
	}

	public string Command(string line)
	{
		m_Process.StandardInput.WriteLine(line);
		m_Process.StandardInput.Flush();
		return Screen = ReadScreen();
	}

	// Runs frames until the screen holds the text (at most a few seconds).
	public string RunUntil(string text)
	{
		for (int i = 0; i < 40 && !Screen.Contains(text); ++i)
			Command("frames 10");
		if (!Screen.Contains(text))
			throw new TimeoutException("the second client never showed \"" + text + "\":\n" + Screen);
		return Screen;
	}

	// Everything up to the second "----" line: messages, then the labels on screen.
	string ReadScreen()
	{
		StringBuilder screen = new StringBuilder();
		for (int marks = 0; marks < 2; )
		{
			Task<string> read = m_Process.StandardOutput.ReadLineAsync();
			if (!read.Wait(30000) || read.Result == null)
				throw new TimeoutException("the second client stopped:\n" + screen);
			if (read.Result == "----")
				++marks;
			else
				screen.AppendLine(read.Result);
		}
		return screen.ToString();
	}

	public void Dispose()
	{
		try
		{
			m_Process.Kill();
			m_Process.WaitForExit(2000);
		}
		catch (InvalidOperationException)
		{
		}
		File.Delete(m_Prefs);
	}
}
