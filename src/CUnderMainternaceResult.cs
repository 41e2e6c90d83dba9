/// <summary>
/// Maintenance reply with no RESULT string, whose data holds an error code and text plus a progress
/// flag, title and text.
/// </summary>
public class CUnderMainternaceResult
{
	public CUnderMainternaceResult ()
	{
	}

	public CUnderMainternaceResultData DATA {
		get;
		set;
	}
}
public class CUnderMainternaceResultData
{
	public CUnderMainternaceResultData ()
	{
	}

	/// <summary>
	/// These error fields are properties with no initializer, so they start null rather than empty.
	/// </summary>
	public string ERROR_CODE {
		get;set;
	}

	public string ERROR_DESC {
		get;set;
	}

	public string UNDER_PROGRESS {
		get;set;
	}

	public string UNDER_PROGRESS_TITLE {
		get;set;
	}

	public string UNDER_PROGRESS_TEXT {
		get;set;
	}
}
