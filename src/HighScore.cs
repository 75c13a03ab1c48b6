/*
 * Keeps a top-ten score table in PlayerPrefs, with each slot n stored under "HighScore" + n +
 * "score" and "HighScore" + n + "name". Both the reader and the saver load slots from 1 upward and
 * stop at the first missing one. SaveHighScore places the new entry in descending order and writes
 * back no more than ten rows. Start loads the table and prints it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScore : MonoBehaviour
{
		List<Scores> _scores = new List<Scores> ();
		
		void Start ()
{
		_scores = new List<Scores>();
		_scores = GetHighScore();
			
			for(int i = 0;i < _scores.Count; i++)
			print("Name: " + _scores[i].name + "           Score: " + _scores[i].score);
				
		}

		void Update ()
{
			
		}
		void SaveHighScore (string name, int score)
{
				List<Scores> temp = new List<Scores> ();

				int scoresCount = 1;

				// Stops at the first missing slot, so any entries stored after a gap are ignored.
				while (scoresCount <= 10) {
					
						if (PlayerPrefs.HasKey ("HighScore" + scoresCount + "score")) {

								Scores temp_scores = new Scores ();

								temp_scores.score = PlayerPrefs.GetInt ("HighScore" + scoresCount + "score");
								temp_scores.name = PlayerPrefs.GetString ("HighScore" + scoresCount + "name");
								temp.Add (temp_scores);
						} else {
								break;
						}

						scoresCount++;
				}
		
				// With an empty table, the new entry simply becomes slot 1.
				if (temp.Count == 0) {
						Scores temp_scores = new Scores ();

						temp_scores.name = name;
						temp_scores.score = score;
						temp.Add (temp_scores);
				} else {
						scoresCount = 1;
						// Example: with stored scores 50 and 30, a new 40 goes in at index 1,
						// giving 50, 40, 30. If ten entries are all greater than or equal to the
						// new score, the loop ends without inserting it.
						while (scoresCount <= temp.Count + 1 && scoresCount <= 10) {
					
								// Inserts before the first lower score, so a tie goes after the
								// existing entry. A score lower than every stored entry goes last
								// while the table has a free slot.
								if (scoresCount > temp.Count || score > temp [scoresCount - 1].score) {
										Scores temp_scores = new Scores ();

										temp_scores.name = name;
										temp_scores.score = score;
										temp.Insert (scoresCount - 1, temp_scores);
										break;
								}
								scoresCount++;
						}
			
				}

				scoresCount = 1;

				// Only the first ten rows are written, so a row pushed to eleventh place by the
				// insert is dropped.
				while (scoresCount <= 10 && scoresCount <= temp.Count) {

						PlayerPrefs.SetString ("HighScore" + scoresCount + "name", temp [scoresCount - 1].name);
						PlayerPrefs.SetInt ("HighScore" + scoresCount + "score", temp [scoresCount - 1].score);		
	

						scoresCount++;
				}
}

		List<Scores> GetHighScore ()
		{
				List<Scores> temp = new List<Scores> ();
			
				int i = 1;
				while (i <= 10) {
						
						if (PlayerPrefs.HasKey ("HighScore" + i + "score")) {
								Scores temp_score = new Scores ();
						
								temp_score.score = PlayerPrefs.GetInt ("HighScore" + i + "score");
								temp_score.name = PlayerPrefs.GetString ("HighScore" + i + "name");
								temp.Add (temp_score);
						} else {
								break;
						}
				
						i++;
				}
		
				return temp;
		}
	
	
		void OnGUI ()
{		
		}

}

class Scores
{
		public int score;
		public string name;
}
