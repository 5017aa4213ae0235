/*
 * Loads one or several animation prefabs from asset bundles, instantiates them as children of this
 * object and forwards playback, visibility, sorting, flip and outline settings to them. Init must
 * supply the loader first. InitAnimation then builds the element slots, and either it or OnEnable
 * starts loading. Each load callback is counted until every element has arrived, then all are
 * instantiated and OnLoaded is dispatched. Settings made before loading finishes are kept in
 * fields and applied when each element is instantiated, and PlayAnimation switches which element
 * is active.
 */
using System;
using System.Collections.Generic;
using Brirerix.animations.view;
using Brirerix.assets;
using Brirerix.Glib.utils;
using Brirerix.logSystem.commands;
using Brirerix.ov.animations;
using Brirerix.ov.info;
using Brirerix.utils;
using Brirerix.iso;
using Brirerix.logSystem.data;
using org.osflash.signals;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Brirerix.objects.brirerixObject.view
{
    public class BrirerixObjectComponent : MonoBehaviour, IIsoTarget, IAnimationPlayer
    {
        /// <summary>
        /// UpdateBehavior, CoroutineContainer, AnimationCacheEnabled and Mediator are copied into
        /// each animation component only when it is instantiated, so later changes do not reach
        /// components that already exist.
        /// </summary>
        public AnimationUpdateBehavior UpdateBehavior;
        public ILogCommands LogCommands;
        public ICoroutineContainer CoroutineContainer;
        private IAssetsLoader _assetsManager;
        public BrirerixObjectMediatorBase Mediator;

        public bool AnimationCacheEnabled;

        /// <summary>
        /// If set, LowerComponentSortingOrder receives this object's sorting order on every sorting
        /// update, and LowerComponentSortingOrderRef, if set, provides the base for the outline
        /// order instead of this object's own order.
        /// </summary>
        public IntObject LowerComponentSortingOrder;
        public IntObject LowerComponentSortingOrderRef;

        /// <summary>
        /// Cached so that elements instantiated after a sorting update start with the same orders
        /// as those already present.
        /// </summary>
        private int _sortingOrder;
        private int _outlineSortingOrder;
        private OutlineEffect _outlineEffect;

        private bool _isFlipped;

        private bool _isLoading;

        private bool _isLoaded;

        private Promise _onLoaded;
        /// <summary>
        /// Incremented by every load callback and compared with the element count to detect when
        /// the last prefab has arrived.
        /// </summary>
        private int _loadedCount;

        /// <summary>
        /// The element whose game object is shown and which receives play, bounds and outline
        /// calls; it stays null until the first successful PlayAnimation.
        /// </summary>
        private Element _currentElement;

        private Element[] _elements;

        public delegate void AnimationCompleteDelegate();

        private bool _visible = true;

        /// <summary>
        /// Loading only starts here if InitAnimation has already run; otherwise StartLoading
        /// returns and InitAnimation starts it later.
        /// </summary>
        private void OnEnable()
        {
            StartLoading();
        }

        /// <summary>
        /// Cancels pending loads with the same callback that StartLoading registered and clears
        /// _isLoading, so that re-enabling starts loading again. Once IsLoaded is true,
        /// StartLoading does nothing.
        /// </summary>
        private void OnDisable()
        {
            if (_elements != null)
            {
                for (int i = 0; i < _elements.Length; i++)
                {
                    var e = _elements[i];
                    if (!String.IsNullOrEmpty(e.UnityPrefabId))
                    {
                        if (_assetsManager == null) continue;
                        _assetsManager.StopLoad(e.AssetBundleName, e.UnityPrefabId, onLoaded, null);
                    }
                }
            }
            _isLoading = false;
        }

        public void InitAnimation(IObjectViewInfo objectViewInfo)
        {
            ObjectViewInfo = objectViewInfo;
            // A positive multi-prefab count gives one slot per prefab; zero or a negative count
            // gives a single slot. For example, a count of 3 gives slots with indexes 0, 1 and 2.
            _elements = new Element[ObjectViewInfo.UnityMultiPrefabCount > 0 ? ObjectViewInfo.UnityMultiPrefabCount : 1];
            for (int i = 0; i < _elements.Length; i++)
            {
                _elements[i] = new Element {Index = i};
            }

            if (isActiveAndEnabled)
            {
                StartLoading();
            }
        }

        private void StartLoading()
        {
            // Returns without doing anything until both InitAnimation and loading apply, and also
            // when a load is already running or has finished. This keeps the callback count from
            // being split across two rounds.
            if (ObjectViewInfo == null || IsLoaded || _isLoading || _elements == null) return;

            _isLoading = true;

            _loadedCount = 0;
            if (ObjectViewInfo.UnityMultiPrefabCount > 0)
            {
                for (int i = 0; i < _elements.Length; i++)
                {
                    var e = _elements[i];
                    e.AssetBundleName = ObjectViewInfo.AssetBundleName;
                    // The index is appended to the base prefab id, so a count of 3 requests the
                    // base id followed by "0", "1" and "2".
                    e.UnityPrefabId = ObjectViewInfo.UnityPrefabId + e.Index;
                    _assetsManager.LoadAsset<GameObject>(e.AssetBundleName, e.UnityPrefabId, onLoaded, null);
                }
            }
            else
            {
                var e = _elements[0];
                e.AssetBundleName = ObjectViewInfo.AssetBundleName;
                e.UnityPrefabId = ObjectViewInfo.UnityPrefabId;
                _assetsManager.LoadAsset<GameObject>(e.AssetBundleName, e.UnityPrefabId, onLoaded, null);
            }
        }

        /// <summary>
        /// Runs once per completed load. Only the last callback does any work, and it reads every
        /// prefab back from the loader by bundle and id, so the order in which loads finish does
        /// not matter.
        /// </summary>
        private void onLoaded()
        {
            _loadedCount++;
            if (_loadedCount == _elements.Length)
            {
                var elementsCount = _elements.Length;

                for (int i = 0, cnt=elementsCount; i < cnt; i++)
                {
                    Element e = _elements[i];
                    InstantiateElementGameObject(e, _assetsManager.GetAsset(e.AssetBundleName, e.UnityPrefabId));
                    // With several elements, all of them start hidden so that only the current one
                    // is visible. A single element stays active.
                    if(elementsCount!=1)
                        e.AnimationGameObject.SetActive(false);
                }

                if (_currentElement != null && _currentElement.AnimationGameObject != null)
                {
                    _currentElement.AnimationGameObject.SetActive(true);
                }

                loadComplete();
            }
        }

        private void OnDestroy()
        {
            if (_onLoaded != null)
            {
                _onLoaded.removeAll();
                _onLoaded = null;
            }
        }

        public Promise OnLoaded
        {
            // Created on first access, so listeners added before or during loading are kept until
            // loadComplete dispatches.
            get { return _onLoaded ?? (_onLoaded = new Promise()); }
        }

        public IObjectViewInfo ObjectViewInfo { get; private set; }

        public bool IsLoading
        {
            get { return _isLoading; }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        /// <summary>
        /// Sets the flags before dispatching, so listeners already see IsLoaded as true.
        /// </summary>
        private void loadComplete()
        {
            _isLoaded = true;
            _isLoading = false;
            if (_onLoaded != null) _onLoaded.dispatch();
        }

        public void Init(IAssetsLoader assetsManager)
        {
            _assetsManager = assetsManager;
        }

        public Bounds GetBounds()
        {
            if (_currentElement != null && _currentElement.AnimationComponent != null)
                return _currentElement.AnimationComponent.GetBounds();

            // Before any animation has played, this returns a zero-size box at the origin.
            return new Bounds(Vector3.zero, Vector3.zero);
        }

        public OutlineEffect OutlineEffect
        {
            get { return _outlineEffect; }
            // Only the current element receives the effect here. PlayAnimation removes it from the
            // old element and gives it to the new one.
            set
            {
                _outlineEffect = value;
                if (_currentElement == null || _currentElement.AnimationComponent == null) return;
                _currentElement.AnimationComponent.OutlineEffect = value;
            }
        }

        public bool IsFlipped
        {
            get { return _isFlipped; }
            set
            {
                // The new value goes to every loaded element, not just the current one, so
                // switching animations keeps the same orientation.
                if (_isFlipped == value) return;
                _isFlipped = value;

                if (_elements == null) return;

                for (int i = 0; i < _elements.Length; i++)
                    if (_elements[i].AnimationComponent != null) _elements[i].AnimationComponent.IsFlipped = value;
            }
        }

        public void UpdateIsoSortingOrder(IntObject order)
        {
            // Takes two slots from the shared counter and keeps the higher one for this object,
            // with the outline one below. For example, with order.value at 10 the counter becomes
            // 12, the object uses 12 and the outline uses 11, or Ref.value - 1 if a ref is set. It
            // reads _elements, so InitAnimation must have run first.
            order.value += 2;
            _sortingOrder = order.value;
            if (LowerComponentSortingOrder != null) LowerComponentSortingOrder.value = _sortingOrder;
            _outlineSortingOrder = LowerComponentSortingOrderRef != null
                ? LowerComponentSortingOrderRef.value - 1
                : _sortingOrder - 1;

            for (int i = 0, cnt=_elements.Length; i < cnt; i++)
            {
                var e = _elements[i];
                if (e.AnimationComponent != null)
                {
                    e.AnimationComponent.SortingOrder = _sortingOrder;
                    e.AnimationComponent.OutlineSortingOrder = _outlineSortingOrder;
                }
            }
        }

        public bool IsAnimationPresent(string animationName)
        {
            // Returns true if any member of a group with this name, or the name itself, appears in
            // an element's list. Lists are only filled after loading, so the result is false
            // before then.
            OVAnimationGroup g = ObjectViewInfo.AnimationGroups.GetGroup(animationName);
            if (g != null)
            {

                foreach (string s in g.AnimationNames)
                {
                    if (FindAnimationElement(s) != null)
                        return true;
                }
            }
            return FindAnimationElement(animationName) != null;
        }

        private Element FindAnimationElement(string animationName)
        {
            // The first element whose list contains the name wins, so a name listed by two prefabs
            // always plays from the lower index.
            for (int i = 0; i < _elements.Length; i++)
            {
                var e = _elements[i];
                if (e.AnimationsList != null && e.AnimationsList.Contains(animationName))
                {
                    return e;
                }
            }

            return null;
        }

        public List<string> AnimationList()
        {
            List<string> animations = new List<string>();
            if (ObjectViewInfo.AnimationGroups != null && !ObjectViewInfo.AnimationGroups.IsEmpty)
            {
                foreach (string gName in ObjectViewInfo.AnimationGroups.Groups.Keys)
                {
                    animations.Add(gName);
                }
            }
            for (int i = 0; i < _elements.Length; i++)
            {
                var e = _elements[i];
                if (e.AnimationsList != null)
                {
                    animations.AddRange(e.AnimationsList);
                }
            }
            return animations;
        }

        public void PlayAnimation(AnimInfo animInfo)
        {
            if (animInfo.aName == null) throw new ArgumentException("animationName is null");
            // Playback needs instantiated elements, so callers must wait for OnLoaded.
            if (!IsLoaded) throw new Exception(String.Format("Animation is not loaded! UnityPrefabId={0}", ObjectViewInfo.UnityPrefabId));

            // The requested name may be a group name. It is resolved to a concrete animation name
            // before the lookup, and the result is written back into animInfo.
            animInfo.aName = ObjectViewInfo.AnimationGroups.GetRandomAnimationName(animInfo.aName);

            Element e = FindAnimationElement(animInfo.aName);



            // A missing animation is only logged, when a logger is set, and the current element
            // stays unchanged.
            if (e == null)
            {
                if(LogCommands != null)
                    LogCommands.InvokeLog(BrirerixLogPrefix.AppLog, 420, "BrirerixObjectComponentComplex::PlayAnimation do not exist anim=" + animInfo.aName + " prefab=" + ObjectViewInfo.UnityPrefabId);

                return;
            }

            // Before switching, the old element is hidden if it differs from the new one, its
            // complete handler is removed with the invoke flag set to true, and its outline is
            // detached so only one element carries the effect.
            if (_currentElement != null)
            {
                if (_currentElement != e)
                    GOUtils.SetActive(_currentElement.AnimationGameObject, false);

                var currentAnimationComponent = _currentElement.AnimationComponent;
                if (currentAnimationComponent != null)
                {
                    currentAnimationComponent.RemoveAnimationCompleteHandler(true);
                }

                if (_currentElement.AnimationComponent != null)
                    _currentElement.AnimationComponent.OutlineEffect = null;
            }
            _currentElement = e;
            GOUtils.SetActive(_currentElement.AnimationGameObject, true);

            // By this point _currentElement already points to the new element and it has been
            // activated, even though this check can still throw.
            if (_currentElement.AnimationComponent == null)
            {
                throw new Exception(String.Format("AnimationComponent==null! AssetBundleName={0} UnityPrefabId={1}", _currentElement.AssetBundleName, _currentElement.UnityPrefabId));
            }
            _currentElement.AnimationComponent.OutlineEffect = _outlineEffect;
            _currentElement.AnimationComponent.PlayAnimation(animInfo);
        }

        public void SetVisible(bool visible)
        {
            // The value is stored so that elements instantiated later start with the same
            // visibility; every existing element is updated, not only the current one.
            if (visible == _visible) return;
            _visible = visible;
            for (int i = 0, cnt=_elements.Length; i < cnt; i++)
            {
                var e = _elements[i];
                if (e.AnimationComponent != null) e.AnimationComponent.SetVisible(visible);
            }
        }
        public void RemoveAnimationCompleteHandler(bool invokeAnimationCompleteHandler)
        {
            // Before loading finishes, or before anything has played, there is no handler to
            // remove, so this returns without doing anything.
            if (!IsLoaded || _currentElement == null) return;
            var currentAnimationComponent = _currentElement.AnimationComponent;
            if (currentAnimationComponent != null)
            {
                currentAnimationComponent.RemoveAnimationCompleteHandler(invokeAnimationCompleteHandler);
            }
        }
        public void RemoveAnimationCompleteHandler(AnimationCompleteDelegate animationCompleteDelegate)
        {
            // A null delegate is rejected even when nothing is loaded, because this check runs
            // before the load check.
            if (animationCompleteDelegate == null) throw new ArgumentException("animationStopDelegate is null");

            if (!IsLoaded || _currentElement == null) return;
            var currentAnimationComponent = _currentElement.AnimationComponent;
            if (currentAnimationComponent != null)
            {
                currentAnimationComponent.RemoveAnimationCompleteHandler(animationCompleteDelegate);
            }
        }

        private void InstantiateElementGameObject(Element e, GameObject prefab)
        {
            // Both a missing prefab and a prefab without an IAnimationComponent throw, which stops
            // onLoaded before loadComplete runs, so OnLoaded is not dispatched.
            if (prefab == null) throw new ArgumentNullException(String.Format("InstantiateElementGameObject : prefab==null. AssetBundleName:{0} UnityPrefabId:{1}", e.AssetBundleName, e.UnityPrefabId));
            GameObject prefabInstantiated = Instantiate(prefab);
            e.AnimationGameObject = prefabInstantiated;
            IAnimationComponent ac = e.AnimationGameObject.GetComponent<IAnimationComponent>();
            if (ac == null) throw new ArgumentNullException(String.Format("InstantiateElementGameObject : animationComponent==null. AssetBundleName:{0} UnityPrefabId:{1}", e.AssetBundleName, e.UnityPrefabId));
            // All properties are assigned before Init and Setup are called on the component.
            ac.UpdateBehavior = UpdateBehavior;
            ac.CoroutineContainer = CoroutineContainer;
            ac.AnimationCacheEnabled = AnimationCacheEnabled;
            e.AnimationComponent = ac;
            ac.SetMediator(Mediator);
            ac.SortingOrder = _sortingOrder;
            ac.OutlineSortingOrder = _outlineSortingOrder;
            ac.ObjectViewOffset = ObjectViewInfo.Offset;
            // Scale is multiplied by 0.01, so a Scale of 100 gives a factor of 1.0. The XY factor
            // is fixed at 0.01.
            ac.ScaleFactor = ObjectViewInfo.Scale*0.01f;
            ac.XYFactor = 0.01f;
            ac.IsFlipped = IsFlipped;
            ac.Init();
            ac.Setup();

            // Passing false keeps the prefab's local position, rotation and scale relative to this
            // object.
            prefabInstantiated.transform.SetParent(transform, false);


            ac.SetVisible(_visible);
            // The animation list is read after Init and Setup, and it is what FindAnimationElement
            // and AnimationList search.
            e.AnimationsList = ac.GetAnimationsList(null);

            ac.OutlineEffect = _outlineEffect;
        }

        /// <summary>
        /// One prefab slot. It holds the bundle and id requested for it, plus the instance,
        /// component and animation names, which are filled in after instantiation.
        /// </summary>
        private class Element
        {
            public int Index;
            public string AssetBundleName;
            public string UnityPrefabId;
            public GameObject AnimationGameObject;
            public IAnimationComponent AnimationComponent;
            public List<string> AnimationsList;
        }

    }
}
