/*
 * Holds selection data for one list element: an id and an up-key flag that are set in the
 * inspector and read-only from code, plus an Index that can be set at runtime.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace NewUI
{
    public class SelectElementComponent : MonoBehaviour
    {
        [SerializeField]
        private int id;
        [SerializeField]
        private bool selectUpKey;
        #region プロパティ

        public int Index {get; set;}
        public int Id {get {return id;}}
        public bool SelectUpKey {get {return selectUpKey;}}

        #endregion
    }
}
