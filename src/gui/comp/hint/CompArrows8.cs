/*
 * Plain MonoBehaviour holding eight arrow objects, one for each of the four sides and four
 * diagonals, with no Validate check.
 */
using UnityEngine;

namespace Brirerix.gui.comp.hint {
    public class CompArrows8 : MonoBehaviour {
         [SerializeField] public GameObject DownArrow;
         [SerializeField] public GameObject LeftArrow;
         [SerializeField] public GameObject RightArrow;
         [SerializeField] public GameObject UpArrow;
         [SerializeField] public GameObject DownRightArrow;
         [SerializeField] public GameObject DownLeftArrow;
         [SerializeField] public GameObject UpRightArrow;
         [SerializeField] public GameObject UpLeftArrow;
    }
}
