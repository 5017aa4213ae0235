/*
 * On Start, adds a MeshCollider that uses MeshToCollide, which must be assigned before then.
 */
using UnityEngine;

namespace Brirerix.objects.brirerixObject.view
{
	public class MeshColliderCreator : MonoBehaviour
	{
		public Mesh MeshToCollide;

		public MeshColliderCreator()
		{
		}

		void Start()
		{
			MeshCollider meshCollider = gameObject.AddComponent<MeshCollider>();
			meshCollider.sharedMesh = MeshToCollide;
		}
	}
}
