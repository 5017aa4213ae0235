// Stands in for the Unity engine.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Motion : Object { }

	public sealed class AnimationClip : Motion
	{
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 60f;
		public bool isLooping { get; set; }
	}

	public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }

	public struct AnimatorStateInfo
	{
		internal string name;
		public int fullPathHash { get; internal set; }
		public int shortNameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public float speed { get; internal set; }
		public bool loop { get; internal set; }
		public int tagHash { get; internal set; }
		public bool IsName(string name) => Animator.StringToHash(name) == fullPathHash || Animator.StringToHash(name) == shortNameHash;
		public bool IsTag(string tag) => Animator.StringToHash(tag) == tagHash;
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
		public float weight { get; internal set; }
	}

	public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	// Holds the parameters and the state it was told to play; it animates nothing.
	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> _params = new Dictionary<int, object>();
		int _state;
		float _stateStart;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }
		public bool isInitialized => runtimeAnimatorController != null;
		public int layerCount => 1;
		public bool keepAnimatorControllerStateOnDisable { get; set; }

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

		T Get<T>(int id) => _params.TryGetValue(id, out object v) && v is T t ? t : default(T);
		public void SetBool(string name, bool value) => _params[StringToHash(name)] = value;
		public void SetBool(int id, bool value) => _params[id] = value;
		public bool GetBool(string name) => Get<bool>(StringToHash(name));
		public bool GetBool(int id) => Get<bool>(id);
		public void SetFloat(string name, float value) => _params[StringToHash(name)] = value;
		public void SetFloat(int id, float value) => _params[id] = value;
		public float GetFloat(string name) => Get<float>(StringToHash(name));
		public float GetFloat(int id) => Get<float>(id);
		public void SetInteger(string name, int value) => _params[StringToHash(name)] = value;
		public void SetInteger(int id, int value) => _params[id] = value;
		public int GetInteger(string name) => Get<int>(StringToHash(name));
		public int GetInteger(int id) => Get<int>(id);
		public void SetTrigger(string name) => _params[StringToHash(name)] = true;
		public void SetTrigger(int id) => _params[id] = true;
		public void ResetTrigger(string name) => _params.Remove(StringToHash(name));
		public void ResetTrigger(int id) => _params.Remove(id);

		public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
		public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
		public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
		public void Play(int stateNameHash) => Play(stateNameHash, -1, 0f);
		public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, 0f);
		public void Play(int stateNameHash, int layer, float normalizedTime) { _state = stateNameHash; _stateStart = Time.time - normalizedTime; }
		public void CrossFade(string stateName, float duration) => Play(stateName);
		public void CrossFade(int stateHashName, float duration) => Play(stateHashName);
		public void Rebind() { _params.Clear(); _state = 0; }
		public void Update(float deltaTime) { }

		// A played state lasts a second: its normalizedTime counts the seconds since Play.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo { fullPathHash = _state, shortNameHash = _state, normalizedTime = (Time.time - _stateStart) * speed, length = 1f, speed = speed };
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default(AnimatorStateInfo);
		public bool IsInTransition(int layerIndex) => false;
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
		public bool HasState(int layerIndex, int stateID) => runtimeAnimatorController != null;
		public T GetBehaviour<T>() where T : StateMachineBehaviour => null;
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0];
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
	}

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool playAutomatically { get; set; } = true;
		public bool Play() { isPlaying = clip != null; return isPlaying; }
		public bool Play(string animation) { isPlaying = true; return true; }
		public void Stop() => isPlaying = false;
	}

	// Holds its settings; it simulates no particles.
	public sealed class ParticleSystem : Component
	{
		float _startSize = 1f, _rate = 10f;
		bool _emission = true;

		public bool isPlaying { get; private set; }
		public bool isStopped => !isPlaying;
		public bool isPaused { get; private set; }
		public int particleCount => 0;
		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);

		public void Play() => Play(true);
		public void Play(bool withChildren) { isPlaying = true; isPaused = false; Each(withChildren, p => p.Play(false)); }
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) { isPlaying = false; Each(withChildren, p => p.Stop(false)); }
		public void Pause() => Pause(true);
		public void Pause(bool withChildren) { isPaused = true; Each(withChildren, p => p.Pause(false)); }
		public void Clear() => Clear(true);
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { }
		public bool IsAlive() => isPlaying;
		void Each(bool withChildren, System.Action<ParticleSystem> act)
		{
			if (!withChildren) return;
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) act(p);
		}

		public struct MinMaxCurve
		{
			public MinMaxCurve(float constant) { this.constant = constant; constantMin = constantMax = constant; curveMultiplier = 1f; }
			public float constant { get; set; }
			public float constantMin { get; set; }
			public float constantMax { get; set; }
			public float curveMultiplier { get; set; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		public struct MainModule
		{
			readonly ParticleSystem _ps;
			internal MainModule(ParticleSystem ps) { _ps = ps; }
			public MinMaxCurve startSize { get { return _ps._startSize; } set { _ps._startSize = value.constant; } }
			public float startSizeMultiplier { get { return _ps._startSize; } set { _ps._startSize = value; } }
			public bool loop { get; set; }
			public float duration => 5f;
		}

		public struct EmissionModule
		{
			readonly ParticleSystem _ps;
			internal EmissionModule(ParticleSystem ps) { _ps = ps; }
			public bool enabled { get { return _ps._emission; } set { _ps._emission = value; } }
			public MinMaxCurve rateOverTime { get { return _ps._rate; } set { _ps._rate = value.constant; } }
		}
	}
}
