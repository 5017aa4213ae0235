/*
 * Describes how an object is displayed: prefab and asset ids, child elements, animations, iso
 * sorting, size, depth, angle, scale, flags, offset and position, popup points, named zones, and
 * copying.
 */
using Brirerix.confs;
using Brirerix.ov.animations;

using System.Collections.Generic;

using UnityEngine;

namespace Brirerix.ov.info
{
	public interface IObjectViewInfo
	{
		bool IsComplex { get; }
		
		string UnityPrefabId { get; set; }
		int UnityMultiPrefabCount { get; }
		
		/// <summary>
		/// Elements holds child view infos, so one info can contain others.
		/// </summary>
		List<IObjectViewInfo> Elements { get; }
		
		string Id { get; }
		
		string AssetId 				{ get; }
		string AssetBundleName 		{ get; }
		string Symbol 				{ get; }
		
		OVAnimationGroups AnimationGroups { get; }
		
		bool OverFilterDisable { get; set; }
		bool IsVirtual { get; set; }
		
		bool EnableSpineB { get; set; }
		
		string InstanceName { get; }
		
		ObjectViewType Type 		{ get; }
		bool IsPopupTarget 			{ get; }
		int IsoSortType 			{ get; }
		bool IsoGroup				{ get; }
		/// <summary>
		/// Width and height come both as flip-dependent methods and as plain properties.
		/// </summary>
		int GetWidth( bool isFlipped );
		int GetHeight( bool isFlipped );
		int Width 					{ get; }
		int Height 					{ get; }
		float Z 					{ get; }
		int ZLayer 					{ get; }
		int ZSize 					{ get; }
		float Angle 				{ get; }
		bool IsPlain 				{ get; }
		float Scale 				{ get; }
		bool Touchable 				{ get; }
		bool Flip 					{ get; }
		
		ObjectViewOffset Offset { get; set; }
		
		IntPoint Position { get; set; }
		
		/// <summary>
		/// The popup point name defaults to null.
		/// </summary>
		Vector2 GetPopupPoint( string name = null );
		IObjectViewInfo GetPopupTarget( );
		
		List<IntPoint> GetZonePoints( string zoneName );
		
		IObjectViewInfo Copy( );
		void CopyPositionDataTo( IObjectViewInfo info );
	}
}
