// Stands in for the Unity engine.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public struct AnimatorStateInfo
	{
		public int fullPathHash { get; internal set; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public float speed { get; internal set; }
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
	}

	// Holds the parameters and the state it was told to play; it animates nothing. Given an entry state and the behaviours
	// of its controller (a prefab line "<path> Animator:<entry state>:<behaviour type>"), it enters that state when enabled
	// and leaves it a second later, telling the behaviours, as a one-state controller does.
	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> _params = new Dictionary<int, object>();
		internal readonly HashSet<int> states = new HashSet<int>();
		internal List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		internal string entry;
		[System.NonSerialized] bool _own;
		int _state;
		float _stateStart;

		internal override void RefreshState()
		{
			bool was = isActiveAndEnabled;
			base.RefreshState();
			if (!was && isActiveAndEnabled && entry != null) Enter();
		}

		void Enter()
		{
			var info = new AnimatorStateInfo { fullPathHash = StringToHash("Base Layer." + entry), length = 1f, speed = speed };
			_state = info.fullPathHash;
			_stateStart = Time.time;
			// each animator has its own behaviours, as Unity makes them per controller instance (a copy shares the prefab's)
			if (!_own && (_own = true)) behaviours = behaviours.ConvertAll(b => (StateMachineBehaviour)System.Activator.CreateInstance(b.GetType()));
			foreach (var b in behaviours) b.OnStateEnter(this, info, 0);
			Player.Delay(1f, () => { if (this && _state == info.fullPathHash) foreach (var b in behaviours) b.OnStateExit(this, info, 0); });
		}

		public float speed { get; set; } = 1f;

		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (int)~crc;
		}

		public void SetBool(string name, bool value) => _params[StringToHash(name)] = value;
		public void SetFloat(string name, float value) => _params[StringToHash(name)] = value;
		public void SetTrigger(string name) => _params[StringToHash(name)] = true;

		public void Play(int stateNameHash, int layer, float normalizedTime) { _state = stateNameHash; _stateStart = Time.time - normalizedTime; }

		// The states are those the host gave it (Host.SetAnimatorStates), by full path or name.
		public bool HasState(int layerIndex, int stateID) => states.Contains(stateID);
		public void Rebind() { _params.Clear(); _state = 0; _stateStart = Time.time; }

		// A played state lasts a second: its normalizedTime counts the seconds since Play.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo { fullPathHash = _state, normalizedTime = (Time.time - _stateStart) * speed, length = 1f, speed = speed };
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
	}

	// Holds its settings; it simulates no particles.
	public sealed class ParticleSystem : Component
	{
		float _startSize = 1f, _rate = 10f;

		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);

		public struct MinMaxCurve
		{
			public MinMaxCurve(float constant) { this.constant = constant; }
			public float constant { get; set; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		// The modules write through to their system, as in Unity.
		public struct MainModule
		{
			readonly ParticleSystem _ps;
			internal MainModule(ParticleSystem ps) { _ps = ps; }
			public MinMaxCurve startSize { get { return _ps._startSize; } set { _ps._startSize = value.constant; } }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem _ps;
			internal EmissionModule(ParticleSystem ps) { _ps = ps; }
			public MinMaxCurve rateOverTime { get { return _ps._rate; } set { _ps._rate = value.constant; } }
		}
	}
}
