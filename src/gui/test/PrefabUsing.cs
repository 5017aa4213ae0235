/*
 * On Awake, moves the referenced TestBehavior object to local position (1, 2, 3) and switches it
 * off and on again. It then instantiates a copy under this object and makes sure the copy has a
 * TestBehavior component.
 */
using UnityEngine;

namespace Brirerix.gui.test
{
    public class PrefabUsing : MonoBehaviour
    {
        [SerializeField]
        public TestBehavior prefab;
    
        // Use this for initialization
        void Awake()
        {
            prefab.transform.localPosition = new Vector3(1,2,3);
            prefab.gameObject.SetActive(false);
            prefab.gameObject.SetActive(true);


            GameObject inst = Instantiate(prefab.gameObject, transform);
            TestBehavior t = inst.GetComponent<TestBehavior>();
            if (t == null)
                t = inst.AddComponent<TestBehavior>();
        }
    }
}
