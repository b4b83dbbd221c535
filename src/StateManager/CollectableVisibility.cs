/*
 * Keeps this object active only while StateManagerScript reports its item collected for the set
 * level, world and user. It checks this once at Start and again each time OnItemCollected fires.
 */
using UnityEngine;

namespace StateManager {
    public class CollectableVisibility : MonoBehaviour {
        public string itemName;
        public string level = "default";
        public string world = "default";
        public string userName = "default";

        // Use this for initialization
        private void Start() {
            StateManagerScript.instance.OnItemCollected.AddListener(UpdateVisibility);

            UpdateVisibility();
        }

        private void UpdateVisibility() {
            gameObject.SetActive(StateManagerScript.GetItemCollected(itemName, level, world, userName));
        }
    }
}
