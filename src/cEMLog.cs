/*
 * Writes log lines to a timestamped text file on Android, iPhone and the Windows and macOS
 * editors, and to the Unity console on other platforms. The static writer opens on the first
 * PrintLog(string) call, which then writes a banner through LogInitialize. CloseLogFile releases
 * and nulls the writer, so a later call opens a new file. The parameterless PrintLog instead dumps
 * the current call stack as errors.
 */
using UnityEngine;
using System.IO;

public class cEMLog
{
	// class cEMLog

	private static string sYear = null;
	private static string sMonth = null;
	private static string sDay = null;
	private static string sHours = null;
	private static string sMin = null;
	private static string sSec = null;
	private static StreamWriter sw = null;
	private static cEMLog _instance = null;

	public static cEMLog GetInstance()
	{
		if( _instance == null )
		{
			_instance = new cEMLog();
		}
		return _instance;
	}
	
	public void PrintLog()
	{
		System.Diagnostics.StackTrace stacktrace = new System.Diagnostics.StackTrace(true);
		// Frame 0 is this method; file names and line numbers need debug symbols and otherwise
		// come back null or 0.
		for(int i = 0; i < stacktrace.FrameCount; i++)
		{
			System.Diagnostics.StackFrame stackframe = stacktrace.GetFrame(i);
			Debug.LogError("Trace " + stackframe.GetFileName() + " " + stackframe.GetMethod().Name + ":" + stackframe.GetFileLineNumber() + "\n");
		}
	}

	public void PrintLog(string sLog)
	{
		if( Application.platform == RuntimePlatform.Android			||
			Application.platform == RuntimePlatform.IPhonePlayer	||
			Application.platform == RuntimePlatform.WindowsEditor	||
		    Application.platform == RuntimePlatform.OSXEditor
		)
		{			
			if( sw == null )
			{

				// File 생성
				sYear = System.DateTime.Now.ToString("yyyy");
				sMonth = System.DateTime.Now.ToString("MM");
				sDay = System.DateTime.Now.ToString("dd");
				// "hh" is the 12-hour clock, so 02:05:09 and 14:05:09 both give 020509 in the
				// name.
				sHours = System.DateTime.Now.ToString("hh");
				sMin = System.DateTime.Now.ToString("mm");
				sSec = System.DateTime.Now.ToString("ss");
				
				string sFile = "Log" + sYear + sMonth + sDay + sHours + sMin + sSec + ".txt";
				string sLogPath;
				if (Application.platform == RuntimePlatform.Android)
				{
					sLogPath = Application.persistentDataPath + "/" + sFile;
				}
				else if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					sLogPath = Application.persistentDataPath + "/" + sFile;
				}
				else
				{
					// In the editors dataPath is the project's Assets folder, so this puts the
					// file in the folder above the project.
					sLogPath = Application.dataPath + "/../../" + sFile;
				}
				if(File.Exists(sLogPath))
				{
					// The line is dropped and sw stays null, so the next call retries with a new
					// timestamp.
					return ;
				}
				sw = File.CreateText(sLogPath);		

                LogInitialize();
			}
			
			// Lines are buffered by the StreamWriter and may reach disk only when CloseLogFile
			// runs.
			sw.WriteLine( "LOG    :   " + sLog );
		}
		else
		{
			Debug.Log("LOG    :   " + sLog + "\n");
		}
	}
	
	public void CloseLogFile()
	{
		if(sw != null)
		{
			sw.Close();
			sw = null;	
		}
	}
	
	void OnApplicationQuit()
	{
		// With no file open, this opens a new file just to close it.
		PrintLog("CloseLogFile!!!!!");
		CloseLogFile();
	}

    public static void LogInitialize()
    {
        if (sw == null)
        {
            return;
        }

        sw.WriteLine("=======================================================================");
        sw.WriteLine("=======================================================================");
        sw.WriteLine("===\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  ===");
        sw.WriteLine("===\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  ===");
        sw.WriteLine("===\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  ===");
        sw.WriteLine("===\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  ===");
        sw.WriteLine("===\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  ===");
        sw.WriteLine("=======================================================================");
        sw.WriteLine("=======================================================================");
    }
}
