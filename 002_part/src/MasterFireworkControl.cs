/*
 * Picks one firework effect from the current player's score when the scene starts and switches it
 * on, using the "_fast" variant when Manager reports a slow device. Start reads the score from
 * Manager and passes it to startFireworks, which can also be called directly with any score.
 */
using UnityEngine;

public class MasterFireworkControl : MonoBehaviour {

    public GameObject firework_less_100;
    public GameObject firework_100_200;
    public GameObject firework_200_300;

    public GameObject firework_less_100_fast;
    public GameObject firework_100_200_fast;
    public GameObject firework_200_300_fast;

    // Use this for initialization
    void Start()
    {
        int score = Manager.Instance.GetCurrentPlayerScore();

        startFireworks(score);
    }

    public void startFireworks(int score)
    {
        // Scores fall into three bands: below 100, 100 to 199, and everything else. Negative
        // scores use the first band, and 350 still lands in the 200_300 branch. For example, 150
        // on a slow device activates firework_100_200_fast.
        if (Manager.Instance.IsSlowDevice())
        {
            if (score < 100)
            {
                firework_less_100_fast.SetActive(true);
            }
            else
                if (score >= 100 && score < 200)
                {
                    firework_100_200_fast.SetActive(true);
                }
                else
                {
                    firework_200_300_fast.SetActive(true);
                }
        }
        else
        {
            if (score < 100)
            {
                firework_less_100.SetActive(true);
            }
            else if (score >= 100 && score < 200)
            {
                firework_100_200.SetActive(true);
            }
            else
            {
                firework_200_300.SetActive(true);
            }
        }
    }
}
