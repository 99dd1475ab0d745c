/*
 * Checks SaveAndLoad's stored user record, its score table and its reports, which reach the
 * GameServer of EngineTest and are counted by line prefix in Sent. Relaunch imitates a new start
 * with a fresh SaveAndLoad whose ApplicationVersion is 4, so a test sees what a new instance reads
 * back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using ObveZa.Android;
using ObveZa.Basic.Data;
using ObveZa.MonoBehaviour.WWW.Json;
using ObveZa.Scene.Main;

namespace Tests
{
	public class SaveAndLoadTest : EngineTest
	{
		static void Relaunch ()
		{
			// After Destroy, the == of the Object stub makes Instance equal null, so the new
			// object's Awake takes the singleton slot instead of destroying itself.
			UnityEngine.Object.Destroy (SaveAndLoad.Instance.gameObject);
			Add<SaveAndLoad> ().ApplicationVersion = 4;
		}

		static int Sent (string start)
		{
			return server.lines.Count (line => line.StartsWith (start));
		}

		[Fact]
		public void UserRecordIsKeptOverLaunches ()
		{
			Add<SaveAndLoad> ().ApplicationVersion = 3;
			SaveAndLoad.GetUserData ();
			Relaunch ();
			SaveAndLoad.GetUserData ().userName = "Bob";
			SaveAndLoad.SaveAllData ();
			Relaunch ();
			SaveAndLoad.UserData user = SaveAndLoad.GetUserData ();
			// The version expected is 3 from the first start, not the relaunch's 4.
			Assert.Equal ((UserDataManager.GetDeviceID (), UserDataManager.GetCountry (), "Bob", 3), (user.deviceId, user.countryCode, user.userName, user.applicationVersion));
		}

		[Fact]
		public void ScoresRankHigherFirst ()
		{
			Launch ();
			SaveAndLoad.SaveEndlessData (1, 100);
			SaveAndLoad.SaveEndlessData (2, 300);
			SaveAndLoad.SaveEndlessData (3, 100);
			Relaunch ();
			SaveAndLoad.EndlessData.Record [] records = SaveAndLoad.LoadEndlessData ().recordList;
			// Ties keep the earlier score first, so level 1 comes before level 3, both at 100;
			// empty slots are null, which ends the list.
			Assert.Equal (new [] { 2, 1, 3 }, records.TakeWhile (record => record != null).Select (record => record.level));
			Assert.Equal (("Ann", "JP", DateTime.Today), (records [0].name, records [0].country, DateTime.Parse (records [0].date).Date));

			// A full table keeps out a score that every slot holds.
			for(int i = 0; i <= 100; i++){
				SaveAndLoad.SaveEndlessData (i, 300);
			}
			Assert.DoesNotContain (SaveAndLoad.LoadEndlessData ().recordList, record => record.level == 100);
		}

		[Fact]
		public void HeaderShowsNameAndAttackCount ()
		{
			Launch ();
			HeaderManager header = Add<HeaderManager> ();
			header.nameLabel = Add<UILabel> ();
			header.countLabel = Add<UILabel> ();
			RunUntilAnswered ();
			Assert.Equal (("Ann", "7"), (header.nameLabel.text, header.countLabel.text));
		}

		[Fact]
		public void LaunchReportsAndLoadsAdStatus ()
		{
			// The first report fails, as no server is there; Start's reports reach one.
			Launch ("http://127.0.0.1:1/");
			SaveAndLoad.UpdateUserStatus ();
			JsonManager.Instance.url = Url;
			RunUntilAnswered ();
			// The first SelectAdStatus uses the saved id and JP, the second the machine's own id.
			Assert.Equal ((1, 1, 1, 1), (Sent ("/UpdateUserStatus deviceId=id"), Sent ("/InsertUserAction deviceId=id"), Sent ("/SelectAdStatus deviceId=id countryCode=JP"), Sent ("/SelectAdStatus deviceId=" + UserDataManager.GetDeviceID ())));
		}

		[Fact]
		public void RenameSendsTheName ()
		{
			Launch ();
			RunUntilAnswered ();
			SaveAndLoad.UpdateUserStatus ("Bob");
			RunUntilAnswered ();
			SaveAndLoad.UpdateUserStatus ("");
			RunUntilAnswered ();
			// Both lines carry Bob, because an empty name is expected to resend the stored name,
			// not clear it.
			Assert.Equal (2, Sent ("/UpdateUserStatus deviceId=id countryCode=JP userName=Bob"));
		}

		[Fact]
		public void SessionEndReportsSeconds ()
		{
			Launch ();
			// Reported time is expected in whole seconds, cut down: the 2.5 second frame before
			// the pause gives seconds=2, and the 1.5 second one after it gives seconds=1.
			Player.Frame (2.5f);
			SaveAndLoad.GetUserData ().userName = "Bob";
			Player.SendToAll ("OnApplicationPause", true);
			Assert.Equal ("Bob", Serialize.Load<SaveAndLoad.UserData> ("User").userName);
			Player.SendToAll ("OnApplicationPause", false);
			Player.Frame (1.5f);
			Player.SendToAll ("OnApplicationQuit");
			RunUntilAnswered ();
			Assert.Equal ((1, 1, 2), (Sent ("/InsertUserLogin deviceId=id seconds=2"), Sent ("/InsertUserLogin deviceId=id seconds=1"), Sent ("/UpdateUserStatus deviceId=id countryCode=JP userName=Bob")));
		}
	}
}
