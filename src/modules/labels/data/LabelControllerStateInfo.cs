/*
 * State of one label controller: its type, whether access was granted, and the activation time.
 * type is fixed at creation, by factoryMethod for a new controller or fromBuffer for server data.
 * isAccess and timestampActivate are later set by LabelController_Base when activation succeeds.
 */
namespace Brirerix.modules.labels.data
{
	public class LabelControllerStateInfo
	{
		private int _type;
		
		private bool _isAccess;
		private int _timestampActivate;
		
		//===========================================
		public LabelControllerStateInfo() : base()
		{
		}
		//===========================================
		public virtual bool isAccess
		{
			get
			{
				return _isAccess;
			}
			set
			{
				_isAccess= value;
			}
		}
		public virtual int timestampActivate
		{
			get
			{
				return _timestampActivate;
			}
			set
			{
				_timestampActivate= value;
			}
		}
		public virtual int type
		{
			get
			{
				return _type;
			}
		}
		//=======================================
		public static LabelControllerStateInfo factoryMethod(int type)
		{
			var out_v = new LabelControllerStateInfo();
			out_v._type = type;
			return out_v;
		}
		
		/// <summary>
		/// Reads type as a byte, access as a boolean, then activation time as an int, in that fixed
		/// order.
		/// </summary>
		public static LabelControllerStateInfo fromBuffer(ByteArray buffer)
		{
			var out_v = new LabelControllerStateInfo();
			out_v._type = buffer.ReadByte();
			out_v._isAccess = buffer.ReadBoolean();
			out_v._timestampActivate = buffer.ReadInt();
			
			return out_v;
		}
	}
}
