// Stands in for the Unity engine: the built-in components and UI parts that the scripts use.
// Each holds its state; nothing is drawn, played or simulated beyond what the scripts read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  // A sphere of this radius around the object's position.
  public class Collider : Component {
    public bool isTrigger;
    public float radius = 0.5f;
  }

  public enum CollisionFlags { None = 0 }

  public class CharacterController : Collider {
    public CollisionFlags Move(Vector3 motion) {
      transform.position += motion;
      return CollisionFlags.None;
    }
  }

  public enum DepthTextureMode { None = 0, Depth = 1 }

  public class Camera : Behaviour {
    public bool orthographic;
    public float orthographicSize = 5f;
    public DepthTextureMode depthTextureMode;
    public int pixelWidth = 1920, pixelHeight = 1080;

    public static Camera main => Engine.cena.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                                     .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    // For an orthographic camera on a screen of pixelWidth by pixelHeight.
    public Vector3 WorldToScreenPoint(Vector3 position) {
      Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
      float meiaAltura = orthographicSize, meiaLargura = orthographicSize * pixelWidth / pixelHeight;
      return new Vector3((p.x / meiaLargura + 1) * pixelWidth / 2, (p.y / meiaAltura + 1) * pixelHeight / 2, p.z);
    }
  }

  public enum LightShadows { None = 0, Hard = 1 }

  public class Light : Behaviour {
    public Color color = Color.white;
    public LightShadows shadows;
  }

  public class AudioSource : Behaviour {
    bool tocando;
    public bool isPlaying => tocando;
    /// <summary>Seconds played since Play, which starts the clip over; the frame loop advances it.</summary>
    public float time { get; set; }
    public void Play() { tocando = true; time = 0; }
    public void Pause() { tocando = false; }
    public void Stop() { tocando = false; time = 0; }
  }

  public class Animator : Behaviour {
    readonly Dictionary<string, int> inteiros = new Dictionary<string, int>();
    public void SetInteger(string name, int value) { inteiros[name] = value; }
    public int GetInteger(string name) => inteiros.TryGetValue(name, out int v) ? v : 0;
  }

  public class Renderer : Component {
    public bool enabled = true;
  }

  public class MeshRenderer : Renderer { }
}

namespace UnityEngine.UI {
  public class Image : Behaviour {
    public float fillAmount = 1f;
    public Color color = Color.white;
  }

  public class Text : Behaviour {
    public string text = "";
  }

  public class Slider : Behaviour {
    public float value;
  }
}

namespace UnityEngine.EventSystems {
  public class EventSystem : Behaviour {
    public GameObject currentSelectedGameObject { get; private set; }
    public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
  }
}
