using UnityEngine;
using System.Linq;

public class GameManager : MonoBehaviour {
	//新しいゲームの残機
	const int startLife = 2;

	public int life = startLife;
	public int score;
	public int combo;

	//ランキング　上位10位　高い順
	public int[] ranking = new int[10];
	public string[] rankingname = Enumerable.Repeat ("-----", 10).ToArray ();

	private static GameManager mInstance;

	public static GameManager Instance {
		get {
			if (mInstance == null) {
				GameObject go = new GameObject ("GameManager");
				DontDestroyOnLoad (go);
				mInstance = go.AddComponent<GameManager> ();
			}
			return mInstance;
		}
	}

	public void addScore (int s) {
		score += s;
	}

	/// <summary>
	/// The combo reached so far raises an enemy's points: at combo 2 an enemy worth 100 gives 300.
	/// </summary>
	public void addEnemyScore (int s) {
		score += s * (combo + 1);
	}

	/// <summary>
	/// The score takes its place in the ranking (the ones below move down, the last drops out), a
	/// new game's counts are set and the title comes back.
	/// </summary>
	public void gameOver () {
		for (int i = 0; i < ranking.Length; i++) {
			if (score > ranking[i]) {
				for (int j = ranking.Length - 1; j > i; j--) {
					ranking[j] = ranking[j - 1];
					rankingname[j] = rankingname[j - 1];
				}
				ranking[i] = score;
				rankingname[i] = "PLAYER";
				break;
			}
		}
		life = startLife;
		score = 0;
		combo = 0;
		Application.LoadLevel ("title");
	}
}
