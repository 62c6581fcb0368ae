// Stands in for the Unity engine: the vector, rotation and colour types that the scripts use,
// with Unity's left-handed conventions; System.Numerics carries the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine {
  public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public void Normalize() { this = normalized; }
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 MoveTowards(Vector3 atual, Vector3 alvo, float passo) {
      Vector3 falta = alvo - atual;
      return falta.magnitude <= passo ? alvo : atual + falta.normalized * passo;
    }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    // Like Unity, equal when closer than 1e-5.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
  }

  public struct Quaternion {
    public float x, y, z, w;
    Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
    N.Quaternion Q => new N.Quaternion(x, y, z, w);
    public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
    public static Quaternion AngleAxis(float angulo, Vector3 eixo) =>
        new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(eixo), angulo * MathF.PI / 180f));
    // Unity's order: about Z, then X, then Y.
    public static Quaternion Euler(float x, float y, float z) =>
        AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    /// <summary>
    /// A zero frente, or one parallel to cima, gives NaN here. Unity returns identity for a zero
    /// vector.
    /// </summary>
    public static Quaternion LookRotation(Vector3 frente, Vector3 cima) {
      N.Vector3 f = N.Vector3.Normalize(frente), d = N.Vector3.Normalize(N.Vector3.Cross(cima, f));
      N.Vector3 c = N.Vector3.Cross(f, d);
      return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
          d.X, d.Y, d.Z, 0, c.X, c.Y, c.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
    }
    public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.Q));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Q * b.Q);
    public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q.Q);
    public Vector3 eulerAngles {
      get {
        Vector3 f = this * Vector3.forward, d = this * Vector3.right, c = this * Vector3.up;
        float Graus(double rad) => (float)((rad * 180 / Math.PI + 360) % 360);
        return new Vector3(Graus(Math.Asin(Math.Clamp(-f.y, -1, 1))), Graus(Math.Atan2(f.x, f.z)),
                           Graus(Math.Atan2(d.y, c.y)));
      }
    }
  }

  public static class Mathf {
    public static float Max(float a, float b) => Math.Max(a, b);
  }

  public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color black => new Color(0, 0, 0);
    public static Color white => new Color(1, 1, 1);
    public static Color Lerp(Color de, Color para, float t) {
      t = Math.Clamp(t, 0f, 1f);
      return new Color(de.r + (para.r - de.r) * t, de.g + (para.g - de.g) * t,
                       de.b + (para.b - de.b) * t, de.a + (para.a - de.a) * t);
    }
    public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
  }

  public struct GradientColorKey {
    public Color color;
    public float time;
    public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
  }

  public class Gradient {
    public GradientColorKey[] colorKeys = new GradientColorKey[0];

    public Color Evaluate(float t) {
      if (colorKeys.Length == 0) return Color.white;
      GradientColorKey antes = colorKeys[0];
      foreach (GradientColorKey k in colorKeys) {
        if (k.time >= t)
          return k.time <= antes.time ? k.color : Color.Lerp(antes.color, k.color, (t - antes.time) / (k.time - antes.time));
        antes = k;
      }
      return antes.color;
    }
  }
}
