using Brirerix.objects.brirerixObject.view;
using UnityEngine;

namespace Brirerix.ov.info
{
	/// <summary>
	/// One visual part of a map object: its game object, its component, its view info and its cell
	/// offset inside the object. Inserted parts are left out of animation.
	/// </summary>
	public class ViewObjectComponent
	{
		public GameObject ViewGameObject;
		public BrirerixObjectComponent ViewComponent;
		public IObjectViewInfo ObjectViewInfo;
		public int CellOffsetX;
		public int CellOffsetY;
		public bool Insterted;
	}
}
