/*
 * Keeps a single UserIDManager alive across scenes and gives the player a numeric ID. The saved ID
 * is read under "UserID"; when it is 0, one random number is drawn at Start and a second one when
 * the "Main" scene loads, and the two are combined, saved and kept.
 */
using UnityEngine;
using System.Security.Cryptography;

public class UserID : MonoBehaviour
{
	public uint id1;
	public uint id2;
};

public class UserIDManager : MonoBehaviour {

	const string userIDKey = "UserID";
	static UserIDManager instance;

	uint id1;
	uint id2;

	public uint userID
	{
		get;
		private set;
	}

	public static UserIDManager Instance
	{
		get{ return instance;}
	}

	void Start()
	{
		// A second copy created by reloading the scene destroys itself, so the first instance and
		// its ID stay in use.
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);

		// uint.Parse throws if the stored text is not a whole number in the uint range.
		userID = uint.Parse(SaveManager.Instance.GetString(userIDKey,"0"));
		Debug.Log("ユーザーIDは" + userID + "です");

		if(userID == 0)
		{
			id1 = CreateID();
		}
	}

	void OnLevelWasLoaded()
	{
		if(Application.loadedLevelName != "Main")
		{
			return;
		}

		if(userID == 0)
		{
			id2 = CreateID();

			// id1 keeps its digits above the lowest five and id2 supplies the top five digits of
			// its own value, e.g. 4,123,456,789 and 3,000,012,345 give 4,123,400,000 + 30,000 =
			// 4,123,430,000; since id2 is at most 42,949 here, the sum cannot overflow.
			id1 /= 100000;
			id1 *= 100000;
			Debug.Log("ID1 : " + id1);

			id2 /= 100000;
			Debug.Log("ID2 : " + id2);

			userID = id1 + id2;
			SaveManager.Instance.SetString(userIDKey,userID.ToString());
			// The stored preferences are written to disk right away, so the ID survives an app
			// kill.
			PlayerPrefs.Save();

			Debug.Log("ユーザーIDは" + userID + "です");
		}
	}

	uint CreateID()
	{
		byte[] randomNumber = new byte[4];
		System.Security.Cryptography.RNGCryptoServiceProvider rngRandom =
			new RNGCryptoServiceProvider();
		// Every byte is non-zero, so the result is at least 16,843,009, and id1 therefore never
		// rounds down to zero.
		rngRandom.GetNonZeroBytes(randomNumber);
		rngRandom.Dispose();

		return System.BitConverter.ToUInt32(randomNumber, 0);
	}
}
