/*
 * Builds the JSON parameter strings sent with Kakao actions. Each subclass takes its arguments in
 * its constructor and passes a fixed KakaoAction to the base constructor. Its getParamString
 * override fills a SimpleJSON JSONClass, always starting with the action name under
 * KakaoStringKey.action, and returns the serialized text. Integers are written as decimal strings
 * and byte arrays as Base64, so every value in the payload is a string. Callers build one object
 * per request and then call getParamString.
 */
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 파라미터 클래스 베이스
/// </summary>
public class KakaoParamBase {
	/// <summary>
	/// Set once by the constructor; each override writes action.ToString(), so the enum member's
	/// name becomes the action value.
	/// </summary>
	protected KakaoAction action;
	public KakaoParamBase(KakaoAction _action) {
		action = _action;
	}

	/// <summary>
	/// Json 형식의 파리미터를 스트링으로 리턴하는 메소드
	/// </summary>
	/// <returns>Json 형식 스트링</returns>
	public virtual string getParamString() {
		// The base yields no payload; only the subclass overrides produce JSON.
		return null;
	}
}

public class KakaoParamImageMessage : KakaoParamBase {
	private string templateId;
	private string receiverId;
	private string imagePath;
	private string executeUrl;
	private Dictionary<string, string> metaInfo;
	
	public KakaoParamImageMessage(string _templateId, string _receiverId, string _imagePath, string _executeUrl, Dictionary<string, string> _metaInfo) : base(KakaoAction.SendImageMessage) {
		templateId = _templateId;
		receiverId = _receiverId;
		imagePath = _imagePath;
		executeUrl = _executeUrl;
		metaInfo = _metaInfo;
	}
	/// <summary>
	/// templateId, receiverId, imagePath and executeUrl are written whether or not they are null.
	/// metaInfo must not be null, because the foreach reads its Keys directly.
	/// </summary>
	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();
		jsonObj[KakaoStringKey.templateId] = templateId;
		jsonObj[KakaoStringKey.receiverId] = receiverId;
		jsonObj[KakaoStringKey.imagePath] = imagePath;
		jsonObj[KakaoStringKey.executeUrl] = executeUrl;
		
		foreach(string key in metaInfo.Keys)
		{
			// Each pair is nested under the metaInfo key, so a dictionary {"stage":"3"} ends up as
			// metaInfo: {"stage":"3"} in the output.
			jsonObj[KakaoStringKey.metaInfo][key] = metaInfo[key];
		}
	
		return jsonObj.ToString();
	}
}


public class KakaoParamInit : KakaoParamBase {
	public string accessToken;
	public string refreshToken;
	public KakaoParamInit(string _accessToken, string _refreshToken) : base(KakaoAction.Init) {
		accessToken = _accessToken;
		refreshToken = _refreshToken;
	}

	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		jsonObj[KakaoStringKey.action] = action.ToString();
		
		// A token is sent only when it is non-null and non-empty, so passing "" leaves the key out
		// entirely instead of sending an empty value.
		if (accessToken!=null && accessToken.Length>0) {
			jsonObj[KakaoStringKey.access_token] = accessToken;	
		}
		if (refreshToken!=null && refreshToken.Length>0) {
			jsonObj[KakaoStringKey.refresh_token] = refreshToken;	
		}

		return jsonObj.ToString();
	}
}

public class KakaoParamInviteImageMessage : KakaoParamBase {
	private string templateId;
	private string receiverId;
	private string executeUrl;
	private Dictionary<string, string> metaInfo;
	public KakaoParamInviteImageMessage(string _templateId, string _receiverId, string _executeUrl, Dictionary<string, string> _metaInfo) : base(KakaoAction.SendInviteImageMessage) {
		templateId = _templateId;
		receiverId = _receiverId;
		executeUrl = _executeUrl;
		metaInfo = _metaInfo;
	}
	/// <summary>
	/// Same layout as the image message but without imagePath; metaInfo again must be non-null.
	/// </summary>
	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();
		jsonObj[KakaoStringKey.templateId] = templateId;
		jsonObj[KakaoStringKey.receiverId] = receiverId;
		jsonObj[KakaoStringKey.executeUrl] = executeUrl;
		
		foreach(string key in metaInfo.Keys)
		{
			jsonObj[KakaoStringKey.metaInfo][key] = metaInfo[key];
		}
		
		return jsonObj.ToString();
	}
}

public class KakaoParamMessage : KakaoParamBase {
	private string message;
	private string receiverId;
	private string executeUrl;
	public KakaoParamMessage(string _message, string _receiverId, string _executeUrl) : base(KakaoAction.SendMessage) {
		message = _message;
		receiverId = _receiverId;
		executeUrl = _executeUrl;
	}
	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();
		
		// Only null is checked here, so an empty string is still written as an empty value.
		if (message!=null) {
			jsonObj[KakaoStringKey.message] = message;
		}
		if (receiverId!=null) {
			jsonObj[KakaoStringKey.receiverId] = receiverId;	
		}
		if (executeUrl!=null) {
			jsonObj[KakaoStringKey.executeUrl] = executeUrl;	
		}
		return jsonObj.ToString();
	}
}

public class KakaoParamGameMessage : KakaoParamBase {
	private string receiverId;
	private string talkMessage;
	private string gameMessage;
	private int heart;
	private string executeUrl;
	private byte[] data;
	public KakaoParamGameMessage(string _receiverId,string _talkMessage, string _gameMessage, int _heart, string _executeUrl, byte[] _data) : base(KakaoAction.SendGameMessage) {
		receiverId = _receiverId;
		talkMessage = _talkMessage;
		gameMessage = _gameMessage;
		heart = _heart;
		executeUrl = _executeUrl;
		data = _data;
	}

	/// <summary>
	/// receiverId and heart are always written. For example, heart 5 becomes "5" and data bytes
	/// {1,2,3} become "AQID". The other three fields are omitted when null.
	/// </summary>
	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();

		// These keys come from KakaoStringKey.Leaderboard rather than the top-level key set used
		// by the plain message classes.
		jsonObj[KakaoStringKey.Leaderboard.receiverId] = receiverId;
		jsonObj[KakaoStringKey.Leaderboard.heart] = heart.ToString();

		if (talkMessage!=null) {
			jsonObj[KakaoStringKey.Leaderboard.talkMessage] = talkMessage;
		}
		if (gameMessage!=null) {
			jsonObj[KakaoStringKey.Leaderboard.gameMessage] = gameMessage;
		}
		if (executeUrl!=null) {
			jsonObj[KakaoStringKey.Leaderboard.executeUrl] = executeUrl;	
		}
		if (data!=null) {
			jsonObj[KakaoStringKey.Leaderboard.data] = System.Convert.ToBase64String(data);
		}
		return jsonObj.ToString();
	}
}

public class KakaoParamInviteGameMessage : KakaoParamBase {
	private string receiverId;
	private string talkMessage;
	private string executeUrl;
	public KakaoParamInviteGameMessage(string _receiverId,string _talkMessage, string _executeUrl) : base(KakaoAction.SendInviteGameMessage) {
		receiverId = _receiverId;
		talkMessage = _talkMessage;
		executeUrl = _executeUrl;
	}

	/// <summary>
	/// Every field is optional here; a null value leaves out its key, and only the action is always
	/// present.
	/// </summary>
	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();
		
		if (receiverId!=null) {
			jsonObj[KakaoStringKey.Leaderboard.receiverId] = receiverId;
		}
		if (talkMessage!=null) {
			jsonObj[KakaoStringKey.Leaderboard.talkMessage] = talkMessage;
		}
		if (executeUrl!=null) {
			jsonObj[KakaoStringKey.Leaderboard.executeUrl] = executeUrl;	
		}
		return jsonObj.ToString();
	}
}

public class KakaoParamUpdateMultipleResults : KakaoParamBase {
	private Dictionary<string, int> scores;
	private int exp;
	private byte[] publicData;
	private byte[] privateData;
	public KakaoParamUpdateMultipleResults(Dictionary<string, int> _scores, int _exp, byte[] _publicData, byte[] _privateData) : base(KakaoAction.UpdateMultipleResults) {
		scores = _scores;
		exp = _exp;
		publicData = _publicData;
		privateData = _privateData;
	}

	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();

		// Each leaderboard key maps to its score as a string under multipleLeaderboards, e.g.
		// {"main":120} gives multipleLeaderboards: {"main":"120"}. A null dictionary adds nothing.
		if (scores!=null) {
			foreach(string key in scores.Keys)
			{
				jsonObj[KakaoStringKey.Leaderboard.multipleLeaderboards][key] = scores[key].ToString();
			}
		}
		// exp is written even when it is 0.
		jsonObj[KakaoStringKey.Leaderboard.exp] = exp.ToString();
		
		if (publicData!=null) {
			jsonObj[KakaoStringKey.Leaderboard.publicData] = System.Convert.ToBase64String(publicData);
		}
		
		if (privateData!=null) {
			jsonObj[KakaoStringKey.Leaderboard.privateData] = System.Convert.ToBase64String(privateData);
		}
		return jsonObj.ToString();
	}
}

public class KakaoParamUpdateUser : KakaoParamBase {
	private int additionalHeart;
	private byte[] publicData;
	private byte[] privateData;
	public KakaoParamUpdateUser(int _additionalHeart, byte[] _publicData, byte[] _privateData) : base(KakaoAction.UpdateUser) {
		additionalHeart = _additionalHeart;
		publicData = _publicData;
		privateData = _privateData;
	}

	public override string getParamString() {
		JSONClass jsonObj = new JSONClass();
		
		jsonObj[KakaoStringKey.action] = action.ToString();
		
		jsonObj[KakaoStringKey.Leaderboard.additionalHeart] = additionalHeart.ToString();
		// currentHeart is read from KakaoGameUserInfo.Instance when getParamString runs, not when
		// the object is built, so it reflects the heart count at serialization time.
		jsonObj[KakaoStringKey.Leaderboard.currentHeart] = KakaoGameUserInfo.Instance.heart.ToString();
		
		if (publicData!=null) {
			jsonObj[KakaoStringKey.Leaderboard.publicData] = System.Convert.ToBase64String(publicData);
		}
		
		if (privateData!=null) {
			jsonObj[KakaoStringKey.Leaderboard.privateData] = System.Convert.ToBase64String(privateData);
		}
		return jsonObj.ToString();
	}
}
