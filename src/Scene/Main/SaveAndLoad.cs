/*
 * Persistent singleton that holds the player's profile and the endless-mode high-score table. Each
 * is loaded lazily from Serialize storage and written back with Save followed by Commit. On Start
 * it loads the profile, sends a status update to the server and logs a user action. A successful
 * status reply replaces the stored device id and starts loading ad status. Session time is
 * measured from launch or resume, and it is reported when the app pauses or quits, along with a
 * final status update and a local save.
 */
using System;
using UnityEngine;
using ObveZa.Basic;
using ObveZa.Basic.Data;
using ObveZa.Android;
using ObveZa.Android.Ad;
using ObveZa.MonoBehaviour.Singleton;
using ObveZa.MonoBehaviour.WWW.Json;

namespace ObveZa.Scene.Main
{
	public class SaveAndLoad : DontDestroySingleton<SaveAndLoad>
	{
		public enum SaveKey
		{
			User,
			Endless,
		}

		[Serializable]
		public class UserData
		{
			public string	userName;
			public string	deviceId;
			public string	countryCode;
			public int		applicationVersion;
			public int	attackCount;

			public bool	isNameChanged;
			public bool	status;
			public bool	eof;

			public UserData ()
			{
			}

			public UserData (string userName, string deviceId, string countryCode, int applicationVersion, int attackCount)
			{
				this.userName = userName;
				this.deviceId = deviceId;
				this.countryCode = countryCode;
				this.applicationVersion = applicationVersion;
				this.attackCount = attackCount;
			}
		}

		[Serializable]
		public class EndlessData
		{
			[Serializable]
			public class Record
			{
				public string country;
				public string name;
				public string date;
				public int level;
				public int score;

				public Record (string name, int level, int score, string country, string date)
				{
					this.name = name;
					this.level = level;
					this.score = score;
					this.country = country;
					this.date = date;
				}
			}

			/// <summary>
			/// High-score slots ordered by score, highest first; GetEndlessData sizes this to 100
			/// entries, and empty slots stay null.
			/// </summary>
			public Record [] recordList;
		}

		public const string DefaultName = "Player";

		public int ApplicationVersion;
		public UserData	userData;
		public EndlessData	endlessData;
	
		public JsonOperation login;
		public JsonOperation logout;

		/// <summary>
		/// Start of the current session in realtimeSinceStartup seconds; it is reset on Awake and
		/// on resume, so paused time is not counted.
		/// </summary>
		float totalPlayTime;

		public static void SetUserData (UserData userData)
		{
			if(Instance == null){
				return;
			}

			Instance.userData = userData;
		}

		/// <summary>
		/// Returns the cached profile. If none is cached, it loads the saved one. If nothing is
		/// saved, it builds a new profile from this device's id and country and saves it at once,
		/// so later launches load it.
		/// </summary>
		public static UserData GetUserData ()
		{
			if(Instance == null){
				return null;
			}

			if(Instance.userData == null){

				Instance.userData = Serialize.Load <UserData> (SaveKey.User.ToString ());

				if(Instance.userData == null){

					Instance.userData = new UserData ();

					if(string.IsNullOrEmpty (Instance.userData.deviceId)){
						Instance.userData.deviceId = UserDataManager.GetDeviceID ();
					}

					if(string.IsNullOrEmpty (Instance.userData.countryCode)){
						Instance.userData.countryCode = UserDataManager.GetCountry ();
					}

					// With ApplicationVersion at 0 or below, the new profile keeps
					// applicationVersion 0.
					if(Instance.ApplicationVersion > 0){
						Instance.userData.applicationVersion = Instance.ApplicationVersion;
					}

					Serialize.Save <UserData> (SaveKey.User.ToString (), Instance.userData);
					Serialize.Commit ();
				}
			}

			return Instance.userData;
		}

		public static void SetEndlessData (EndlessData endlessData)
		{
			if(Instance == null){
				return;
			}

			Instance.endlessData = endlessData;
		}

		public static EndlessData GetEndlessData ()
		{
			if(Instance == null){
				return null;
			}

			// The table is reloaded from storage when the cache is missing or empty, so an emptied
			// in-memory table is replaced by the saved one.
			if(Instance.endlessData == null || Collection.IsNullOrEmpty (Instance.endlessData.recordList)){

				Instance.endlessData = Serialize.Load <EndlessData> (SaveKey.Endless.ToString ());

				if(Instance.endlessData == null){
					Instance.endlessData = new EndlessData ();
				}
			}

			// Guarantees 100 slots so that SaveEndlessData always has room to insert.
			if(Collection.IsNullOrEmpty (Instance.endlessData.recordList)){
				Instance.endlessData.recordList = new EndlessData.Record [100];
			}

			return Instance.endlessData;
		}

		public static int GetApplicationVersion ()
		{
			if(Instance == null){
				return 0;
			}

			return Instance.ApplicationVersion;
		}

		void Awake ()
		{
			base.Awake ();
			totalPlayTime = Time.realtimeSinceStartup;
		}

		void Start ()
		{
			// Clearing the cache forces GetUserData to read from storage. UpdateUserStatus reads
			// userData fields, so it must run after this load.
			userData = null;
			userData = GetUserData ();
			UpdateUserStatus ();
			// Null callbacks: the result of this action report is not used.
			Service.InsertUserAction (null, null, userData.deviceId, 0, 0, 0, 0, 0, 0, 0, GetApplicationVersion ()).Start ();

			endlessData = GetEndlessData ();
		}

		public static void UpdateUserStatus ()
		{
			UpdateUserStatus (string.Empty);
		}

		/// <summary>
		/// An empty name keeps the stored userName. The operation is stored in login before Start
		/// because UpdateUserStatusSuccess reads its reply from that field.
		/// </summary>
		public static void UpdateUserStatus (string name)
		{
			if(SaveAndLoad.Instance == null){
				return;
			}
			
			if(!string.IsNullOrEmpty (name)){
				SaveAndLoad.Instance.userData.userName = name;
			}

			Instance.login = Service.UpdateUserStatus (Instance.UpdateUserStatusSuccess, Instance.UpdateUserStatusFailure, Instance.userData.deviceId, Instance.userData.countryCode, Instance.userData.userName, Instance.userData.applicationVersion);
			Instance.login.Start ();
		}
	
		void OnApplicationPause (bool pause)
		{
			// Pausing ends the session. For example, a session started at 10 s and paused at 70 s
			// reports 60 s; resuming restarts the clock.
			if(pause){
				Finish ();
			}else{
				totalPlayTime = Time.realtimeSinceStartup;
			}
		}

		void OnApplicationQuit ()
		{	
			Finish ();
		}

		void Finish ()
		{
			if(userData != null && !string.IsNullOrEmpty (userData.deviceId)){
				logout = Service.UpdateUserStatus (null, null, userData.deviceId, userData.countryCode, userData.userName, userData.applicationVersion);
				logout.Start ();

				// Elapsed seconds are truncated by the int cast, so 59.8 s is sent as 59; logout
				// keeps only this second operation.
				logout = Service.InsertUserLogin (userData.deviceId, (int)(Time.realtimeSinceStartup - totalPlayTime));
				logout.Start ();

				// 所持データのセーブ処理

				Serialize.Save <UserData> (SaveKey.User.ToString (), userData);
				Serialize.Commit();
			}
		}

		/// <summary>
		/// Adopts the device id returned by the server, persists it, and then starts the ad status
		/// load with it.
		/// </summary>
		public void UpdateUserStatusSuccess ()
		{
			UserStatus status = login.GetJson <UserStatus> ();
			userData.deviceId = status.deviceId;
			Serialize.Save <UserData> (SaveKey.User.ToString (), userData);
			Serialize.Commit();
			DatabaseServerManager.LoadAdStatusStart (userData.deviceId, userData.countryCode);
		}

		public void UpdateUserStatusFailure ()
		{
			// Without a server reply, the ad status load uses the device id and country read
			// directly from the device.
			DatabaseServerManager.LoadAdStatusStart (UserDataManager.GetDeviceID (), UserDataManager.GetCountry ());
		}

		public static void SaveUserData ()
		{
			// Requires the singleton to exist; unlike the getters, Instance is not checked for
			// null here.
			Serialize.Save <UserData> (SaveKey.User.ToString (), Instance.userData);
			Serialize.Commit();
		}

		/// <summary>
		/// Inserts the score into the table in descending order. For example, with [900, 500,
		/// null…] a score of 600 lands at index 1, 500 moves to index 2, and the last slot is
		/// dropped. A score no higher than all 100 entries changes nothing, but the table is still
		/// saved.
		/// </summary>
		public static void SaveEndlessData (int level, int score)
		{
			// 読み込み
			Instance.endlessData = GetEndlessData ();

			if(Collection.IsNullOrEmpty (Instance.endlessData.recordList)){
				UserData user = GetUserData ();

				Instance.endlessData.recordList [0] = new EndlessData.Record (user.userName, level, score, user.countryCode, DateTime.Now.ToString ("g"));
			}

			// 最大値まで繰り返して得点確認する
			for(int i = 0; i < Instance.endlessData.recordList.Length; i++){

				// A null slot or a strictly lower score marks the insertion point, so an equal
				// score goes below the existing one.
				if(Instance.endlessData.recordList [i] == null || Instance.endlessData.recordList [i].score < score){

					// 最下段から得点した位置まで入れ替え
					for(int j = Instance.endlessData.recordList.Length - 1; j > i; j--){
						// Shifts entries down from the end to make room at i; the entry in the
						// last slot falls off.
						Instance.endlessData.recordList [j] = Instance.endlessData.recordList [j - 1];
					}

					UserData user = GetUserData ();
					Instance.endlessData.recordList [i] = new EndlessData.Record (user.userName, level, score, user.countryCode, DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));

					break;
				}
			}

			// 書き込み
			Serialize.Save <EndlessData> (SaveKey.Endless.ToString (), Instance.endlessData);
			Serialize.Commit();
		}

		public static EndlessData LoadEndlessData ()
		{
			return GetEndlessData ();
		}

		public static void SaveAllData ()
		{
			Serialize.Save <UserData> (SaveKey.User.ToString (), Instance.userData);
			// Both keys are written before a single Commit.
			Serialize.Save <EndlessData> (SaveKey.Endless.ToString (), Instance.endlessData);
			Serialize.Commit();
		}
	}
}
