/*
 * Turns the kill count kept in PlayerPrefs under "Kills" into Google Play Games achievements and a
 * leaderboard score. Start activates the Play Games platform, may request sign-in, then calls
 * ReportProgress every 2 seconds, starting 2 seconds in. Each tick, if the user is signed in,
 * every threshold the count has reached is reported unless its PlayerPrefs key already reads
 * "done". The full count is also sent as the leaderboard score. The "done" keys stay in
 * PlayerPrefs, so an achievement that was accepted once is not sent again.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardAchievement : MonoBehaviour {

	// achievemtns
	
		
		public string Kill1AID;
		/// <summary>
		/// Achievement IDs set in the Inspector. Each is sent when "Kills" reaches the number in
		/// its name, and each has a matching PlayerPrefs key such as "Kills5".
		/// </summary>
		public string Kill5AID;
		public string Kill10AID;
		public string Kill20AID;
		public string Kill50AID;
		public string Kill100AID;
		public string Kill200AID;
		public string Kill500AID;
        public string Kill1000AID;
        public string Kill2000AID;
        public string Kill5000AID;
        public string Kill10000AID;




        /// <summary>
        /// Leaderboard ID that receives the raw "Kills" value on every authenticated tick.
        /// </summary>
        public string KillsLID;
		// Use this for initialization
		void Start () {

           
            PlayerPrefs.SetInt("PostScore", 1);

            // Activate the platform.
            PlayGamesPlatform.Activate();
            PlayGamesPlatform.DebugLogEnabled =true;


            // ------------------------------------------ authenticates the google play user  
            if (PlayerPrefs.GetInt("OnceInGame") == 0)
            {
                // Activate must run first so that Social uses the Play Games implementation, both
                // here and in ReportProgress.
                if (!Social.localUser.authenticated)
                {
                    Social.localUser.Authenticate((bool success) =>
                    {
                    });
                }
                // This is set right after the request is sent, whatever its result. While the pref
                // stays 1, later Start calls skip sign-in, and ReportProgress sends nothing until
                // the user is authenticated.
                PlayerPrefs.SetInt("OnceInGame", 1);
            }


            //----------------------------------------- reports the progress every 2 seconds.
            InvokeRepeating("ReportProgress", 2.0f, 2.0f);
		
		}




        //------------------------------------------- checks the data if player could reach a level 

	void ReportProgress()
	{
		// if google authentication done
		if(Social.localUser.authenticated)
		{
			// Kills						Achievements and Identification
				if(PlayerPrefs.GetInt("Kills")>=1 && PlayerPrefs.GetString("Kills1")==string.Empty)
				{
					// 100 reports the achievement as fully complete.
					// Marked done only once the report succeeds, so a failed one is sent again on the
					// next tick.
					Social.ReportProgress(Kill1AID, 100, (bool success) => {
						if (success) PlayerPrefs.SetString("Kills1", "done");
					});
				}


                // The thresholds are separate ifs, not an else chain, so one tick can send several
                // reports. For example, with Kills = 12 and only "Kills1" done, the 5 and 10
                // achievements are both sent. A report whose callback has not yet returned by the
                // next tick is sent again.
                if (PlayerPrefs.GetInt("Kills") >= 5 && PlayerPrefs.GetString("Kills5") == string.Empty)
                {
                    Social.ReportProgress(Kill5AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills5", "done");
                    });
                }


                if (PlayerPrefs.GetInt("Kills") >= 10 && PlayerPrefs.GetString("Kills10") == string.Empty)
                {
                    Social.ReportProgress(Kill10AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills10", "done");
                    });
                }



                if (PlayerPrefs.GetInt("Kills") >= 20 && PlayerPrefs.GetString("Kills20") == string.Empty)
                {
                    Social.ReportProgress(Kill20AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills20", "done");
                    });
                }



                if (PlayerPrefs.GetInt("Kills") >= 50 && PlayerPrefs.GetString("Kills50") == string.Empty)
                {
                    Social.ReportProgress(Kill50AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills50", "done");
                    });
                }


                if (PlayerPrefs.GetInt("Kills") >= 100 && PlayerPrefs.GetString("Kills100") == string.Empty)
                {
                    Social.ReportProgress(Kill100AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills100", "done");
                    });
                }


                if (PlayerPrefs.GetInt("Kills") >= 200 && PlayerPrefs.GetString("Kills200") == string.Empty)
                {
                    Social.ReportProgress(Kill200AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills200", "done");
                    });
                }


                if (PlayerPrefs.GetInt("Kills") >= 500 && PlayerPrefs.GetString("Kills500") == string.Empty)
                {
                    Social.ReportProgress(Kill500AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills500", "done");
                    });
                }



                if (PlayerPrefs.GetInt("Kills") >= 1000 && PlayerPrefs.GetString("Kills1000") == string.Empty)
                {
                    Social.ReportProgress(Kill1000AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills1000", "done");
                    });
                }
                if (PlayerPrefs.GetInt("Kills") >= 2000 && PlayerPrefs.GetString("Kills2000") == string.Empty)
                {
                    Social.ReportProgress(Kill2000AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills2000", "done");
                    });
                }

                if (PlayerPrefs.GetInt("Kills") >= 5000 && PlayerPrefs.GetString("Kills5000") == string.Empty)
                {
                    Social.ReportProgress(Kill5000AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills5000", "done");
                    });
                }


                if (PlayerPrefs.GetInt("Kills") >= 10000 && PlayerPrefs.GetString("Kills10000") == string.Empty)
                {
                    Social.ReportProgress(Kill10000AID, 100, (bool success) => {
                        if (success) PlayerPrefs.SetString("Kills10000", "done");
                    });
                }
	}
		
		// The whole current count is sent, not the change since the last tick, and the success
		// result is ignored. The same value is therefore reported every 2 seconds.
		if(Social.localUser.authenticated)
		{
			// Leaderboard					....... reporting score on the leaderboard using the identification ..
		   Social.ReportScore(PlayerPrefs.GetInt("Kills"), KillsLID, (bool success) => {
			});
		}
	}

    

}
