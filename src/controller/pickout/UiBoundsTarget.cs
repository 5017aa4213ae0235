/*
 * Bounds target that follows a UI GameObject for the pickout overlay. Build rejects a null object
 * and creates the target through the injector, so UiUtils is filled. Configurate stores the object
 * and its current position. Visibility follows activeInHierarchy, bounds come from UiUtils on
 * every read, and the centre is derived from the RectTransform's pivot.
 */
using System;
using Brirerix.gui.core;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.pickout
{
    public class UiBoundsTarget : IBoundsTarget
    {
        private GameObject _gameObject;
        private Vector3 _position;
        private Transform _layer;
        [Inject]
        public UIUtils UiUtils;

        private Vector3 _offset;
        private bool _needValidate = true;

        public UiBoundsTarget()
        {
        }

        public void Configurate(GameObject obj)
        {
            _gameObject = obj;
            _position = _gameObject.gameObject.transform.position;
        }

        public static UiBoundsTarget Build(GameObject obj, IInjector injector)
        {
            if (obj==null)
            {
                throw  new ArgumentNullException("mediator==null");
            }

            var res = injector.InstantiateUnmapped<UiBoundsTarget>();
            res.Configurate(obj);
            return res;
        }

        public Vector3 Position
        {
            get
            {
                // Reads the transform on every access, so a moved object is picked up.
                if (!_position.Equals(_gameObject.gameObject.transform.position))
                {
                    _position = _gameObject.gameObject.transform.position;
                }
                return _position;
            }
        }

        public Bounds Bounds
        {
            get
            {
                return UiUtils.GetUIBounds(_gameObject);
            }
        }

        public bool TargetIsVisible
        {
            get
            {
                return _gameObject.activeInHierarchy;
            }
        }

        public Vector3 GetValidCenter()
        {
            RectTransform rectTransform = _gameObject.gameObject.transform as RectTransform;
            Vector3 res = Position;
            // Shifts from the pivot to the rect centre. For example, width 100 with pivot.x 0
            // moves x by +50, and pivot 0.5 moves it by 0. The transform must be a RectTransform.
            res.x += rectTransform.rect.width * (0.5f - rectTransform.pivot.x);
            res.y += rectTransform.rect.height * (0.5f - rectTransform.pivot.y);
            return res;
        }

        public Vector3 GetValidSize()
        {
            return Bounds.size;
        }
    }
}
