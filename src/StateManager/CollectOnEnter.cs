/*
 * Marks itemName as collected in StateManagerScript, scoped by level, world and user name, when a
 * 3D or 2D trigger is entered by an object whose tag passes the characterTag check. Both handlers
 * make the same call.
 */
using UnityEngine;

namespace StateManager {
    public class CollectOnEnter : MonoBehaviour {
        public string itemName;
        public string characterTag; // if empty, any character can collect
        public string level = "default";
        public string world = "default";
        public string userName = "default";

        private void OnTriggerEnter(Collider other) {
            if (characterTag == string.Empty || characterTag == other.gameObject.tag) {
                StateManagerScript.SetItemCollected(itemName, true, level, world, userName);
            }
        }

        private void OnTriggerEnter2D(Collider2D other) {
            if (characterTag == string.Empty || characterTag == other.gameObject.tag) {
                StateManagerScript.SetItemCollected(itemName, true, level, world, userName);
            }
        }
    }
}
