/*
 * Writes log text and stack traces to a timestamped text file in the editor, on Android and on
 * iOS, and to the Unity console on other platforms. Both PrintLog overloads share one static
 * StreamWriter, which is opened on first use and given a banner by LogInitialize. PrintLog(string)
 * leaves the file open for further lines. The parameterless PrintLog writes the current stack
 * trace, closes the file and quits the application. OnApplicationQuit writes a final line and
 * closes the file through CloseLogFile.
 */
using UnityEngine;
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

public class cDevilLog : MonoBehaviour {

	private static string sYear = null;
	private static string sMonth;
	private static string sDay;	
	private static string sHours;	
	private static string sMin; 	
	private static string sSec;
	private static StreamWriter sw;

public cDevilLog()
	{
	}
	
	public static void PrintLog()
	{		
		if( Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.WindowsEditor || 
			Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer ) {
			// Opens a file named "Log" plus year, month, day, hour, minute and second; "hh" is a
			// 12-hour clock, so morning and evening times at the same clock reading give the same
			// name.
			if( sw == null ) {
				sYear = System.DateTime.Now.ToString ("yyyy");
				sMonth = System.DateTime.Now.ToString ("MM");
				sDay = System.DateTime.Now.ToString ("dd");							
				sHours = System.DateTime.Now.ToString("hh");							
				sMin = System.DateTime.Now.ToString ("mm");							
				sSec = System.DateTime.Now.ToString ("ss");			
				string pFileName = "Log" + sYear + sMonth + sDay + sHours + sMin + sSec + ".txt";
				string strFilePath;
				if( Application.platform == RuntimePlatform.Android ) {
					strFilePath = Application.persistentDataPath + "/" + pFileName;
				} else if( Application.platform == RuntimePlatform.IPhonePlayer ){
					strFilePath = Application.persistentDataPath + "/" + pFileName;
				} else {
					// In the editor dataPath is the Assets folder, so this places the file two
					// levels above it.
					strFilePath = Application.dataPath + "/../../" + pFileName;
				}
				// If the name is already taken, nothing is written and sw stays null, so the next
				// call tries again with a new timestamp.
				if (File.Exists(strFilePath)) {
					return;
				}
				sw = File.CreateText(strFilePath);
				LogInitialize();
			}
			// Passing true includes file names and line numbers; frame 0 is this method itself.
			StackTrace st = new StackTrace(true);
			for(int i = 0; i < st.FrameCount; ++i) {
				StackFrame sf = st.GetFrame(i);					
				sw.WriteLine("Trace " + sf.GetFileName() +" "+ sf.GetMethod().Name + ":" + sf.GetFileLineNumber());
			}	
			sw.Close();
			sw = null;
			// Quits after the trace is written and the file is closed; Application.Quit has no
			// effect in the editor.
			Application.Quit();	
		} else {
			StackTrace st = new StackTrace(true);
			for(int i = 0; i < st.FrameCount; ++i) {
				StackFrame sf = st.GetFrame(i);					
				UnityEngine.Debug.LogError("Trace " + sf.GetFileName() +" "+ sf.GetMethod().Name + ":" + sf.GetFileLineNumber() +"\n");
			}			
		}	
	}

	public static void PrintLog( string sLog )
	{		
		if( Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.WindowsEditor ||
		    Application.platform == RuntimePlatform.Android ||
		    Application.platform == RuntimePlatform.IPhonePlayer ) {
			if( sw == null ) {
				sYear = System.DateTime.Now.ToString ("yyyy");
				sMonth = System.DateTime.Now.ToString ("MM");
				sDay = System.DateTime.Now.ToString ("dd");							
				sHours = System.DateTime.Now.ToString("hh");							
				sMin = System.DateTime.Now.ToString ("mm");							
				sSec = System.DateTime.Now.ToString ("ss");			
				string pFileName = "Log" + sYear + sMonth + sDay + sHours + sMin + sSec + ".txt";
				string strFilePath;
				if( Application.platform == RuntimePlatform.Android ) {
					strFilePath = Application.persistentDataPath + "/" + pFileName;
				} else if( Application.platform == RuntimePlatform.IPhonePlayer ){
					strFilePath = Application.persistentDataPath + "/" + pFileName;
				} else {
					strFilePath = Application.dataPath + "/../../" + pFileName;
				}
				if (File.Exists(strFilePath)) {
					return;
				}
				sw = File.CreateText(strFilePath);
				LogInitialize();
			}
			// StreamWriter buffers its output, so lines may reach the disk only when CloseLogFile
			// runs.
			sw.WriteLine("LOG    :   " + sLog);
		} else {
			UnityEngine.Debug.Log("LOG    :   " + sLog + "\n");
		}
	}

	public static void CloseLogFile()
	{
		if( sw != null ) {
			sw.Close();
			sw = null;
		}
	}
	
	void OnApplicationQuit()
	{
		// Logging before closing means a file is created for this line if none is open yet.
		PrintLog("CloseLogFile!!!!!");
		CloseLogFile();
	}

	public static void LogInitialize()
	{
		// Does nothing unless a PrintLog overload has just opened the file.
		if( sw == null ) {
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
