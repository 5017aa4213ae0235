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

	// Plays the states of its controller as the prefab lines give them (AssetFiles): "Animator:<entry state>:<behaviour type>",
	// "AnimatorState:<state>:<seconds>[:<parameter>]" and "AnimationEvent:<state>:<seconds>:<function>[:<string>]". It animates
	// nothing: a state entered (the entry when enabled, a state by Play, or the state a trigger or a bool turned true names
	// as its parameter, from any state) tells the behaviours OnStateEnter, sends its events at their times to the object's
	// MonoBehaviours, as Unity's SendMessage, and exits (OnStateExit) when its length has run at the animator's speed (a new
	// speed plays the rest of the state at it).
	public class Animator : Behaviour
	{
		[System.Serializable]
		internal sealed class State
		{
			internal string name, parameter;
			internal float length = 1f;
			internal List<Event> events = new List<Event>();
			internal int hash => StringToHash("Base Layer." + name);
		}

		[System.Serializable]
		internal sealed class Event
		{
			internal float time;
			internal string function, parameter;
		}

		readonly Dictionary<int, object> _params = new Dictionary<int, object>();
		internal List<State> controller = new List<State>();
		// The behaviour types; each time it is enabled the animator makes its own, as Unity does per controller instance.
		internal List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		internal string entry;
		[System.NonSerialized] List<StateMachineBehaviour> _live = new List<StateMachineBehaviour>();
		[System.NonSerialized] State _state;
		[System.NonSerialized] int _played;
		[System.NonSerialized] bool _exited;
		// The state's normalized time at its entry or the last change of speed, and the time of that.
		float _norm, _since, _speed = 1f;

		internal State Find(string name) => controller.Find(s => s.name == name);

		internal override void RefreshState()
		{
			bool was = isActiveAndEnabled;
			base.RefreshState();
			if (was == isActiveAndEnabled) return;
			// Disabled, it drops its state without exits; enabled, it starts again from the entry with fresh parameters and behaviours.
			_played++;
			_state = null;
			if (!isActiveAndEnabled) return;
			_params.Clear();
			_live = behaviours.ConvertAll(b => (StateMachineBehaviour)System.Activator.CreateInstance(b.GetType()));
			if (entry != null) Enter(Find(entry), 0f);
		}

		void Enter(State s, float normalizedTime)
		{
			if (s == null || !isActiveAndEnabled) return;
			Exit();
			_state = s;
			_exited = false;
			Schedule(normalizedTime);
			foreach (var b in _live.ToArray()) b.OnStateEnter(this, Info(), 0);
		}

		// Plays the state on from that normalized time at the current speed: its events still to come, then its exit.
		void Schedule(float normalizedTime)
		{
			int play = ++_played;
			_norm = normalizedTime;
			_since = Time.time;
			State s = _state;
			if (_speed <= 0f) return;
			foreach (Event e in s.events)
				if (e.time >= normalizedTime * s.length)
					Player.Delay((e.time - normalizedTime * s.length) / _speed, () => { if (this && _played == play) Send(e); });
			Player.Delay((1f - normalizedTime) * s.length / _speed, () => { if (this && _played == play) Exit(); });
		}

		void Exit()
		{
			if (_state == null || _exited) return;
			_exited = true;
			foreach (var b in _live.ToArray()) b.OnStateExit(this, Info(), 0);
		}

		void Send(Event e)
		{
			foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
				Messages.Send(m, e.function, e.parameter, Messages.Find(m.GetType(), e.function, 1) != null);
		}

		AnimatorStateInfo Info() => new AnimatorStateInfo
		{
			fullPathHash = _state?.hash ?? 0,
			length = _state?.length ?? 1f,
			normalizedTime = _state == null ? 0f : _norm + (Time.time - _since) * _speed / _state.length,
			speed = _speed
		};

		public float speed
		{
			get { return _speed; }
			set
			{
				float t = Info().normalizedTime;
				_speed = value;
				if (_state != null && !_exited && isActiveAndEnabled) Schedule(t);
			}
		}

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

		// An inactive animator plays no state, as in Unity; enabling it clears its parameters.
		public void SetBool(string name, bool value)
		{
			bool was = _params.TryGetValue(StringToHash(name), out object v) && v is bool on && on;
			_params[StringToHash(name)] = value;
			if (value && !was) Enter(controller.Find(s => s.parameter == name), 0f);
		}
		public void SetFloat(string name, float value) => _params[StringToHash(name)] = value;
		public void SetTrigger(string name) => Enter(controller.Find(s => s.parameter == name), 0f);

		public void Play(int stateNameHash, int layer, float normalizedTime) => Enter(controller.Find(s => s.hash == stateNameHash || StringToHash(s.name) == stateNameHash), normalizedTime);

		public bool HasState(int layerIndex, int stateID) => controller.Exists(s => s.hash == stateID || StringToHash(s.name) == stateID);
		public void Rebind()
		{
			_params.Clear();
			_played++;
			_state = null;
			if (entry != null) Enter(Find(entry), 0f);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => Info();
		// The clip of the state playing, as long as the state.
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
			_state == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = new AnimationClip { name = _state.name, length = _state.length } } };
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
