// Stands in for the Unity engine: objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  public class Object {
    public string name;
    internal bool destruido, marcado;

    // As in Unity, a destroyed object equals null and is false.
    public static implicit operator bool(Object o) => o is not null && !o.destruido;
    public static bool operator ==(Object a, Object b) => (a && b) ? ReferenceEquals(a, b) : !a && !b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
      GameObject raiz = original as GameObject ?? (original as Component).gameObject;
      var mapa = new Dictionary<object, object>();
      GameObject copia = raiz.Copiar(null, mapa);
      copia.name = raiz.name + "(Clone)";
      copia.transform.position = position;
      copia.transform.rotation = rotation;
      foreach (var par in mapa) if (par.Key is Component c && c is not Transform) Engine.CopiarCampos(c, (Component)par.Value, mapa);
      foreach (GameObject g in copia.Arvore()) Engine.Acordar(g);
      return (T)mapa[original];
    }

    // Carried out at the end of the frame.
    public static void Destroy(Object obj) {
      if (obj) { obj.marcado = true; Engine.destruir.Add(obj); }
    }

    public override string ToString() => name + " (" + GetType().FullName + ")";
  }

  public class GameObject : Object {
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> componentes = new List<Component>();
    bool ativo = true;

    public GameObject(string name = "New Game Object") {
      this.name = name;
      transform = new Transform { gameObject = this };
      Engine.cena.Add(this);
    }

    public bool activeSelf => ativo;
    public bool activeInHierarchy => ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool valor) {
      if (valor == ativo) return;
      if (!valor && activeInHierarchy) Engine.Desligar(this);
      // Turning an object on here only sets the flag, with no OnEnable or late Awake on its
      // scripts, unlike Unity, which sends them when an object becomes active.
      ativo = valor;
    }

    public T AddComponent<T>() where T : Component => (T)Juntar((Component)Activator.CreateInstance(typeof(T)), true);

    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

    internal Component Juntar(Component c, bool acordar) {
      c.gameObject = this;
      componentes.Add(c);
      (c as MonoBehaviour)?.Ligar();
      if (acordar && !Engine.carregando) Engine.Acordar(this);
      return c;
    }

    internal IEnumerable<GameObject> Arvore() =>
        new[] { this }.Concat(transform.filhos.SelectMany(f => f.gameObject.Arvore()));

    internal GameObject Copiar(Transform pai, Dictionary<object, object> mapa) {
      var g = new GameObject(name) { tag = tag, ativo = ativo };
      mapa[this] = g;
      mapa[transform] = g.transform;
      g.transform.parent = pai;
      g.transform.localPosition = transform.localPosition;
      g.transform.localRotation = transform.localRotation;
      foreach (Component c in componentes) mapa[c] = g.Juntar((Component)Activator.CreateInstance(c.GetType()), false);
      foreach (Transform f in transform.filhos) f.gameObject.Copiar(g.transform, mapa);
      return g;
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
  }

  public class Behaviour : Component {
    public bool enabled = true;
  }

  public class Coroutine {
    internal IEnumerator rotina;
    internal MonoBehaviour dono;
    internal float retomar;
  }

  public class WaitForSeconds {
    internal readonly float segundos;
    public WaitForSeconds(float seconds) { segundos = seconds; }
  }

  public class MonoBehaviour : Behaviour {
    internal bool acordado, iniciado;
    internal Action awake, start, update, fixedUpdate, onDisable;
    internal Action<Collider> triggerEnter, triggerExit;

    public Coroutine StartCoroutine(IEnumerator routine) {
      var c = new Coroutine { rotina = routine, dono = this };
      Engine.Avancar(c);
      return c;
    }

    // Messages reach private methods, also those declared in a base class.
    internal void Ligar() {
      awake = Mensagem<Action>("Awake");
      start = Mensagem<Action>("Start");
      update = Mensagem<Action>("Update");
      fixedUpdate = Mensagem<Action>("FixedUpdate");
      onDisable = Mensagem<Action>("OnDisable");
      triggerEnter = Mensagem<Action<Collider>>("OnTriggerEnter", typeof(Collider));
      triggerExit = Mensagem<Action<Collider>>("OnTriggerExit", typeof(Collider));
    }

    T Mensagem<T>(string nome, params Type[] parametros) where T : Delegate {
      const BindingFlags todos = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
      for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
        MethodInfo m = t.GetMethod(nome, todos, null, parametros, null);
        // A message method with a return value, such as a Start written as an IEnumerator, makes
        // CreateDelegate throw here, unlike Unity, which runs such a Start as a coroutine.
        if (m != null) return (T)m.CreateDelegate(typeof(T), this);
      }
      return null;
    }
  }

  public class Transform : Component {
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    internal readonly List<Transform> filhos = new List<Transform>();
    Transform pai;

    // Setting the parent keeps the world position and rotation.
    public Transform parent {
      get => pai;
      set {
        Vector3 p = position;
        Quaternion r = rotation;
        pai?.filhos.Remove(this);
        pai = value;
        pai?.filhos.Add(this);
        position = p;
        rotation = r;
      }
    }

    public Vector3 position {
      // World position and rotation ignore scale, which this Transform lacks, unlike Unity, whose
      // world position also applies the parents' scale.
      get => pai == null ? localPosition : pai.position + pai.rotation * localPosition;
      set => localPosition = pai == null ? value : Quaternion.Inverse(pai.rotation) * (value - pai.position);
    }

    public Quaternion rotation {
      get => pai == null ? localRotation : pai.rotation * localRotation;
      set => localRotation = pai == null ? value : Quaternion.Inverse(pai.rotation) * value;
    }

    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => rotation * Vector3.up;

    public void LookAt(Transform target) {
      Vector3 direcao = target.position - position;
      if (direcao != Vector3.zero) rotation = Quaternion.LookRotation(direcao, Vector3.up);
    }

    // About the transform's own axes.
    public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
  }

  [AttributeUsage(AttributeTargets.Field)]
  public sealed class SerializeField : Attribute { }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class RequireComponent : Attribute {
    /// <summary>
    /// The type is ignored, so AddComponent adds no required components, unlike Unity, which adds
    /// them along with the component.
    /// </summary>
    public RequireComponent(Type requiredComponent) { }
  }
}
