/*
 * Stores two 2D offsets, one for the normal orientation and one for the flipped one, and picks
 * between them by a flip flag; a subclass offers a shared instance whose setters ignore writes.
 */
namespace Brirerix.ov
{
	public class ObjectViewOffset
	{
		private float _x0;
		private float _y0;
		private float _x1;
		private float _y1;
		
		public virtual float X0
		{
			get { return _x0; }
			set { _x0 = value; }
		}
		
		public virtual float Y0
		{
			get { return _y0; }
			set { _y0 = value; }
		}
		
		public virtual float X1
		{
			get { return _x1; }
			set { _x1 = value; }
		}
		
		public virtual float Y1
		{
			get { return _y1; }
			set { _y1 = value; }
		}
		
		/// <summary>
		/// When flipped, X comes from X1 negated, so X1 = 5 gives -5, mirroring it about the
		/// vertical axis; Y takes Y1 without a sign change.
		/// </summary>
		public float GetX(bool isFlip)
		{
			return isFlip ? -_x1 : _x0;
		}
		
		public float GetY(bool isFlip)
		{
			return isFlip ? _y1 : _y0;
		}
	}
	
	public class ObjectViewOffsetNone : ObjectViewOffset
	{
		/// <summary>
		/// Shared instance whose offsets stay at zero because every setter is overridden with an
		/// empty body.
		/// </summary>
		public static ObjectViewOffsetNone inst = new ObjectViewOffsetNone();
		
		public override float X0
		{
			set
			{
			}
		}

		public override float Y0
		{
			set
			{
			}
		}

		public override float X1
		{
			set
			{
			}
		}

		public override float Y1
		{
			set
			{
			}
		}
	}
}
