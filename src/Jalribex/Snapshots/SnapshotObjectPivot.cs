/*
 * Parents objects under this transform as a stack in which only the newest object is left active.
 * Removing the top entry reactivates the next one below it, skipping entries whose objects have
 * been destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {

    public class SnapshotObjectPivot : MonoBehaviour {

        Stack<GameObject> objectStack = new Stack<GameObject>();

        public void AddObject(GameObject gameObject) {
            // A destroyed top entry is dropped instead of deactivated, and only that single entry
            // is checked here.
            if (objectStack.Count > 0) {
                if (objectStack.Peek() == null) {
                    objectStack.Pop();
                }
                else {
                    objectStack.Peek().SetActive(false);
                }
            }

            objectStack.Push(gameObject);
            gameObject.transform.SetParent(transform, false);
        }

        public void RemoveObject(GameObject gameObject) {
            gameObject.SetActive(false);
            // The top entry is popped without checking that it is the object passed in, so
            // removals must happen in the reverse order of AddObject.
            objectStack.Pop();

            while (objectStack.Count > 0 && objectStack.Peek() == null) {
                objectStack.Pop();
            }

            if (objectStack.Count > 0) {
                objectStack.Peek().SetActive(true);
            }
        }
    }
}
