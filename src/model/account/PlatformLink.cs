/*
 * Link state for one platform account, holding an optional Pid and a tri-state. The public int
 * codes (-1, 0, 1) differ from the enum's numeric values (0, 1, 2), so convert through
 * SetState(int) and StateInt rather than by casting.
 */
using Brirerix.items;

namespace Brirerix.model.account
{
	public class PlatformLink
	{
		public const int Undefined = -1;
		public const int Declined = 0;
		public const int Accepted = 1;

		public enum States
		{
			Undefined = 0,
			Accepted = 1,
			Declined = 2
		}

		public int PlatformType;
		public PlatformLink.States State;
		public Pid Pid;

		#region properties

		public string Uid
		{
			get {
				return this.Pid != null ? this.Pid.Uid : null;
			}
		}

		#endregion

		public override string ToString()
		{
			// Shows "unknown" when no Pid is set.
			return string.Format("PlatformType={0} id={1} state={2}", PlatformType, Pid?.Uid??"unknown", State);
		}

		public void SetState(bool isAccepted)
		{
			// false records an explicit decline, not Undefined.
			this.State = isAccepted ? PlatformLink.States.Accepted : PlatformLink.States.Declined;
		}

		public void RemoveLink()
		{
			this.State = PlatformLink.States.Undefined;
			this.Pid = null;
		}

		/// <summary>
		/// Any code other than 1 or 0, such as -1, becomes Undefined.
		/// </summary>
		public void SetState(int state)
		{
			switch (state)
			{
				case 1:
					this.State = PlatformLink.States.Accepted;
					break;
				case 0:
					this.State = PlatformLink.States.Declined;
					break;
				default:
					this.State = PlatformLink.States.Undefined;
					break;
			}
		}

		public bool StateBool {
			// Only Accepted gives true; Declined and Undefined both give false.
			get {
				switch (this.State)
				{
					case PlatformLink.States.Accepted:
						return  true;
					default:
						return  false;
				}
			}
		}

		public int StateInt {
			get {
				switch (this.State)
				{
					case PlatformLink.States.Accepted:
						return 1;
					case PlatformLink.States.Declined:
						return 0;
					case PlatformLink.States.Undefined:
					default:
						return -1;
				}
			}
		}
	}
}
