/*
 * Each frame sums the per-animal target counts. Once all of them reach zero or below, an internal
 * level counter rises by one and becomes the new lion target, so round n asks for n lions.
 */
using UnityEngine;

public class ManagerGame : MonoBehaviour {

    public int lionTargets;
    public int goatTargets;
    public int rabbitTargets;
    public int stagTargets;
    public int cowTargets;
    public int rhinoTargets;
    public int crocTargets;
    public int henTargets;
	public int ZebraTargets;

   int level;

    int totalTargets;

    void Update() {
        totalTargets = lionTargets + goatTargets + rabbitTargets + stagTargets + cowTargets + crocTargets + rhinoTargets + henTargets + ZebraTargets;
        if (totalTargets <= 0) {
            level++;
            lionTargets = level;
            for (int i = 0; i < lionTargets; i++) {
            }
        }
    }

}
