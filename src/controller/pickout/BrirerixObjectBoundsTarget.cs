/*
 * Supplies the pickout overlay with a target that follows an object on the map. Position maps the
 * object's mediator to world UI space on every read, and Bounds converts the bounds of its view
 * components into UI bounds. Validate measures both only once, caching the bounds centre's offset
 * from the position and the bounds size. As a result, later centres follow the moving object but
 * keep the first size.
 */
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.gui.core;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.pickout
{
    public class BrirerixObjectBoundsTarget : IBoundsTarget
    {
        [Inject] public UIUtils UIUtils;

        private BrirerixObjectMediator _brirerixObjectMediator;
        private Vector3 _offset;
        private Vector3 _size;
        private bool _needValidate = true;

        public BrirerixObjectBoundsTarget()
        {
        }

        public void Configurate(BrirerixObjectMediator mediator)
        {
            _brirerixObjectMediator = mediator;
        }

        /// <summary>
        /// Uses InstantiateUnmapped so UIUtils is injected before Configurate sets the mediator.
        /// </summary>
        public static BrirerixObjectBoundsTarget Build(BrirerixObjectMediator mediator, IInjector injector)
        {
            var res = injector.InstantiateUnmapped<BrirerixObjectBoundsTarget>();
            res.Configurate(mediator);
            return res;
        }

        public Vector3 Position
        {
            get
            {
                return UIUtils.BrirerixObjectToWorldUI(_brirerixObjectMediator, null);
            }
        }

        public Bounds Bounds
        {
            get
            {
                return UIUtils.MapBoundsToUIBounds(
                    BrirerixObjectUtils.GetBounds(_brirerixObjectMediator == null ? null : _brirerixObjectMediator.ViewComponents)
                );
            }
        }

        public bool TargetIsVisible
        {
            get { return _brirerixObjectMediator.Visible; }
        }

        public Vector3 GetValidCenter()
        {
            Validate();
            return Position + _offset;
        }

        public Vector3 GetValidSize()
        {
            Validate();
            return _size;
        }

        private void Validate()
        {
            if (!_needValidate)
            {
                return;                
            }

            var bounds = Bounds;

            // Example: a position of (10,0,0) and a bounds centre of (12,3,0) give an offset of
            // (2,3,0). If the object later moves to (20,0,0), the centre becomes (22,3,0).
            _offset = bounds.center - Position;
            _size = bounds.size;

            _needValidate = false;
        }
    }
}
