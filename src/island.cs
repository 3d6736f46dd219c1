/*
 * Sets GlobalScripts.island_flag when a DeadCollider enters, clearing Denstorny_flag and
 * remembering it in col; any exit restores Denstorny_flag from col.
 */
using UnityEngine;

public class island : MonoBehaviour {
    bool col = false;
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "DeadCollider") {
            GlobalScripts.island_flag = true;
            if (GlobalScripts.Denstorny_flag) {
                GlobalScripts.Denstorny_flag = false;
                col = true;
            }
        }
    }
    void OnTriggerExit(Collider other) {
        // col is never reset, so once set, every later exit sets the flag true.
        GlobalScripts.Denstorny_flag = col;
    }
}
