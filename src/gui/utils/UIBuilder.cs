/*
 * Creates UI mediators through the shared Injector, initializes each on its view component and,
 * when a parent composite is supplied, attaches it as a child; a null parent just leaves the
 * mediator unattached. The list builders also install an ItemMediatorBuilder callback that creates
 * a mediator for each element view with no parent, so the list decides what owns them. Many typed
 * builders delegate to BuildTypedMediator. The BuildProto family only records a prototype object
 * and does no initializing or attaching.
 */
using System;
using Brirerix.gui.controls;
using Brirerix.gui.controls.academy;
using Brirerix.gui.controls.bubble;
using Brirerix.gui.controls.btns;
using Brirerix.gui.controls.lists;
using Brirerix.gui.controls.mainMenu;
using Brirerix.gui.comp;
using Brirerix.gui.comp.academy;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.bubble;
using Brirerix.gui.comp.item;
using Brirerix.items;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.core;
using UIWidgets;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.utils
{
	public class UIBuilder
	{
		[Inject] public IInjector Injector;

		public UIBuilder()
		{
		}

		/// <summary>
		/// view must not be null, because its transform is read directly. parent may be null.
		/// </summary>
		public IUiMediatorComposite BuildContainer(GameObject view, IUiMediatorComposite parent)
		{
			UiMediatorComposite<int, Component> compositeState = Injector.InstantiateUnmapped<UiMediatorComposite<int, Component>>();
			// The container takes the view's Transform as its typed view.
			compositeState.InitializeTyped(view.transform);

			parent?.AddChild(compositeState);
			return compositeState;
		}

		/// <summary>
		/// Each element view the list passes to ItemMediatorBuilder becomes a UiItemPoint from
		/// BuildItemPoint with a null parent, so element mediators are never attached to a
		/// composite here. transform goes through to InitializeTyped and defaults to null.
		/// </summary>
		public UiListView<ItemPoint, comp.item.CompItemPoint, TView> BuildItemList<TView>(TView view, IUiMediatorComposite parent, Transform transform = null) 
			where TView: Component, comp.list.IListViewComp
		{
			var mediator = Injector.InstantiateUnmapped<UiListView<ItemPoint, comp.item.CompItemPoint, TView>>();
			mediator.InitializeTyped(view, transform);
			mediator.ItemMediatorBuilder = item => BuildItemPoint(item, null);

			parent?.AddChild(mediator);
			return mediator;
		}

		/// <summary>
		/// Every element gets a TItemMediator through BuildTypedMediator. The callback runs per
		/// element view whenever the list invokes it, not during this call.
		/// </summary>
		public UiListView<TItemData, TItemView, TView> BuildListWithMediator<TItemData, TItemView, TItemMediator, TView>(TView view, IUiMediatorComposite parent, Transform transform = null)
			where TItemView : Component
			where TItemMediator : UiMediator<TItemData, TItemView>
			where TView : Component, comp.list.IListViewComp
		{
			var mediator = Injector.InstantiateUnmapped<UiListView<TItemData, TItemView, TView>>();
			mediator.InitializeTyped(view, transform);
			mediator.ItemMediatorBuilder = (TItemView elementView) =>
			{
				return (UiMediator<TItemData, TItemView>)BuildTypedMediator<TItemMediator, TItemData, TItemView>(elementView, null);
			};

			parent?.AddChild(mediator);
			return mediator;
		}

		/// <summary>
		/// BuildStaticList, BuildDesignList, BuildGrid and BuildViewList only fix the list
		/// component type and forward to BuildListWithMediator.
		/// </summary>
		public UiListView<TItemData, TItemView, CompListStatic> BuildStaticList<TItemData, TItemView, TItemMediator>(CompListStatic view, IUiMediatorComposite parent, Transform transform = null)
			where TItemView : Component
			where TItemMediator : UiMediator<TItemData, TItemView>
		{
			return BuildListWithMediator<TItemData, TItemView, TItemMediator, Brirerix.gui.comp.list.CompListStatic>(view, parent, transform);
		}

		public UiListView<TItemData, TItemView, CompListDesign> BuildDesignList<TItemData, TItemView, TItemMediator>(CompListDesign view, IUiMediatorComposite parent, Transform transform = null)
			where TItemView : Component
			where TItemMediator : UiMediator<TItemData, TItemView>
		{
			return BuildListWithMediator<TItemData, TItemView, TItemMediator, Brirerix.gui.comp.list.CompListDesign>(view, parent, transform);
		}

		public UiListView<TItemData, TItemView, CompGrid> BuildGrid<TItemData, TItemView, TItemMediator>(CompGrid view, IUiMediatorComposite parent, Transform transform = null)
			where TItemView : Component
			where TItemMediator : UiMediator<TItemData, TItemView>
		{
			return BuildListWithMediator<TItemData, TItemView, TItemMediator, Brirerix.gui.comp.list.CompGrid>(view, parent, transform);
		}

		public UiListView<TItemData, TItemView, CompListView> BuildViewList<TItemData, TItemView, TItemMediator>(CompListView view, IUiMediatorComposite parent, Transform transform = null)
			where TItemView : Component
			where TItemMediator : UiMediator<TItemData, TItemView>
		{
			return BuildListWithMediator<TItemData, TItemView, TItemMediator, Brirerix.gui.comp.list.CompListView>(view, parent, transform);
		}

		/// <summary>
		/// CountFormat is set to CURRENT before InitializeTyped, so initialization already sees
		/// that format. BuildSkipBtn does the same with a format the caller chooses.
		/// </summary>
		public UiItemPoint BuildItemPoint(comp.item.CompItemPoint view, IUiMediatorComposite parent)
		{
			UiItemPoint mediator = Injector.InstantiateUnmapped<UiItemPoint>();
			mediator.CountFormat = ItemPointCountFormat.CURRENT;
			mediator.InitializeTyped(view);

			parent?.AddChild(mediator);
			return mediator;
		}

		public UiTabsIcon BuildTabsIcons(UIWidgets.TabsIcons view, IUiMediatorComposite parent)
		{
			UiTabsIcon mediator = Injector.InstantiateUnmapped<UiTabsIcon>();
			mediator.InitializeTyped(view);
			parent?.AddChild(mediator);
			return mediator;
		}

		public UiSpine BuildSpine(GameObject view, IUiMediatorComposite parent)
		{
			UiSpine mediator = Injector.InstantiateUnmapped<UiSpine>();

			mediator.Initialize(view);
            parent?.AddChild(mediator);
			return mediator;
		}
		
		public UiBubbleMessage BuildBubbleMessage(comp.bubble.CompBubbleMessage view, IUiMediatorComposite parent)
		{
			return BuildTypedMediator<UiBubbleMessage, BubbleMessage, comp.bubble.CompBubbleMessage>(view, parent);
		}

		/// <summary>
		/// The result is typed as the base UiProgressBarResource even when TMediator is a subclass,
		/// so a caller that needs the subclass has to cast.
		/// </summary>
		public UiProgressBarResource BuildProgressBar<TMediator>(comp.CompProgressBar view, IUiMediatorComposite parent)
			where TMediator : UiProgressBarResource
		{
			return (UiProgressBarResource)BuildTypedMediator<TMediator, int, CompProgressBar>(view, parent);
		}

		[Obsolete("Use CompListStatic instead")]
		public UiUiListItemPointRenderer<Brirerix.gui.comp.list.CompSimpleList> BuildUIListItemPointRenderer(comp.list.CompSimpleList view, IUiMediatorComposite parent)
		{
			return BuildTypedMediator<UiUiListItemPointRenderer<Brirerix.gui.comp.list.CompSimpleList>, ObservableList<ItemPoint>, Brirerix.gui.comp.list.CompSimpleList>(view, parent);
		}

		/// <summary>
		/// Built with new, with the selected and deselected texts set before injection and
		/// InitializeTyped. Either text stays null when omitted.
		/// </summary>
		public Brirerix.gui.controls.btns.UiSelectableStatesBtn<TData> BuildSelectableStatesBtn<TData>(CompSelectableStatesBtn view, IUiMediatorComposite parent, TextData selectedText = null, TextData deselectedText = null)
		{
			var mediator = new Brirerix.gui.controls.btns.UiSelectableStatesBtn<TData>();
            mediator.SelectedText = selectedText;
			mediator.DeselectedText = deselectedText;
			Injector.InjectInto(mediator);
			mediator.InitializeTyped(view);

			parent?.AddChild(mediator);
			return mediator;
		}
        
		public UIMediator BuildDefaultMediator(Component view, IUiMediatorComposite parent)
		{
			UIMediator mediator = Injector.InstantiateUnmapped<UIMediator>();
			
			mediator.Initialize(view);
			parent?.AddChild(mediator);
			return mediator;
		}

		[Obsolete("Use BuildTypedMediator<TMediator, TData, TView> instead")]
		public TMediator BuildMediator<TMediator>(Component view, IUiMediatorComposite parent)
		where TMediator : UIMediator
		{
			TMediator mediator = Injector.InstantiateUnmapped<TMediator>();
			
			mediator.Initialize(view);
			parent?.AddChild(mediator);
			return mediator;
		}

		/// <summary>
		/// The mediator comes from the Injector, is initialized on view and is then attached to
		/// parent if one is given. Several builders, and the element callback in
		/// BuildListWithMediator, go through here.
		/// </summary>
		public TMediator BuildTypedMediator<TMediator, TData, TView>(TView view, IUiMediatorComposite parent)
			where TMediator : UiMediator<TData, TView>
			where TView: Component
		{
			TMediator mediator = Injector.InstantiateUnmapped<TMediator>();

			mediator.InitializeTyped(view);
			parent?.AddChild(mediator);
			return mediator;
		}
        
		public UiSkipBtn BuildSkipBtn(CompItemPoint view, IUiMediatorComposite parent, ItemPointCountFormat countFormat = ItemPointCountFormat.CURRENT)
		{
			UiSkipBtn mediator = Injector.InstantiateUnmapped<UiSkipBtn>();
			mediator.CountFormat = countFormat;
			mediator.InitializeTyped(view);
			parent?.AddChild(mediator);
			
			return mediator;
		}

		/// <summary>
		/// When textKey is given, Data is replaced after attaching, using
		/// LocalizeTextUtils.GetTextData with "UI" and textKey. A null key keeps whatever Data the
		/// mediator had after initialization.
		/// </summary>
		public UiBtnText BuildTextBtn(TextGameButton view, IUiMediatorComposite parent, string textKey = null)
		{
			var mediator = BuildTypedMediator<UiBtnText, TextData, TextGameButton>(view, parent);

			if (textKey != null)
			{
				mediator.Data = LocalizeTextUtils.GetTextData("UI", textKey);
			}

			return mediator;
		}
        
		public UiCard BuildCard(CompCard view, IUiMediatorComposite parent)
		{
            return BuildTypedMediator<UiCard, ItemPoint, CompCard>(view, parent);
        }

		public UiTimer BuildTimer(CompTimer view, IUiMediatorComposite parent)
		{
			return BuildTypedMediator<UiTimer, int, CompTimer>(view, parent);
		}

		/// <summary>
		/// RendererBuilder is assigned before InitializeTyped, so the list already has its builder
		/// when it initializes on the view.
		/// </summary>
		public UiUiList<TItemData, TListView> BuildList<TItemData, TListView>(TListView view, IUiMediatorComposite parent, IUIBuilder<TItemData> builder) 
			where TListView: UnityEngine.MonoBehaviour, comp.list.IListComponent 
		{
            UiUiList<TItemData, TListView> mediator = Injector.InstantiateUnmapped<UiUiList<TItemData, TListView>>();
			mediator.RendererBuilder = builder;
			mediator.InitializeTyped(view);
			parent?.AddChild(mediator);

			return mediator;
		}
        
		/// <summary>
		/// Only sets Prototype on a freshly created mediator. No view is initialized and nothing is
		/// attached to a parent; both are left to the caller.
		/// </summary>
		public TMediator BuildProto<TMediator>(GameObject Prototype)
		where TMediator : IUIMediator
		{
			TMediator mediator = Injector.InstantiateUnmapped<TMediator>();
			mediator.Prototype = Prototype;
			return mediator;
		}

		public UiBtn BuildProtoBtn (GameObject Prototype)
		{
			return BuildProto<UiBtn> (Prototype);
		}

		/// <summary>
		/// Data is overwritten with text even when text is null.
		/// </summary>
		public UiBtnText BuildProtoTextBtn (GameObject Prototype, TextData text = null)
		{
			var mediator = BuildProto<UiBtnText> (Prototype);
			mediator.Data = text;

			return mediator;
		}

		public UIMediator BuildProto (GameObject Prototype)
		{
			return BuildProto<UIMediator> (Prototype);
		}

		public UiItemPoint BuildPrototypeItemPoint (GameObject Prototype)
		{
			return BuildProto<UiItemPoint>(Prototype);
		}	
	}
}
