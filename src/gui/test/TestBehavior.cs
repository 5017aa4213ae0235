/*
 * Logs its Unity lifecycle callbacks with the GameObject's instance ID so that their order can be
 * traced, and logs once every frame from Update.
 */
using System.Threading;
using UnityEngine;

namespace Brirerix.gui.test
{
    public class TestBehavior : MonoBehaviour
    {
        // Use this for initialization
        void Awake()
        {
            Debug.Log(string.Format("Awake {0}", gameObject.GetInstanceID()));

            Debug.Log("BeforeStart");
            // StartCoroutine runs A up to its first yield straight away, so "A1" is logged between
            // "BeforeStart" and "AfterStart"; "A2" follows about one second later.
            StartCoroutine("A");
            Debug.Log("AfterStart");

            Thread.Sleep(2);
            Debug.Log("After sleep 2 sec");
		}

        void Update()
        {
            Debug.Log("Update");
        }

        /// <summary>
        /// A is started by name, so renaming this method breaks the StartCoroutine call without a
        /// compile error.
        /// </summary>
        System.Collections.IEnumerator A()
        {
            Debug.Log("A1");
            yield return new WaitForSeconds(1f);
            Debug.Log("A2");
        }

        void Start()
        {
            Debug.Log(string.Format("Start {0}", gameObject.GetInstanceID()));
        }

        void OnEnable()
        {
            Debug.Log(string.Format("OnEnable {0}", gameObject.GetInstanceID()));
        }

        void OnDisable()
        {
            Debug.Log(string.Format("OnDisable {0}", gameObject.GetInstanceID()));
        }

        void OnDestroy()
        {
            Debug.Log(string.Format("OnDestroy {0}", gameObject.GetInstanceID()));
        }
    }
}
