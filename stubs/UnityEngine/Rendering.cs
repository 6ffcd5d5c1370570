// Plain stand-in for Unity's rendering, not Unity itself: nothing is drawn. A renderer prints each
// change of its material, a material keeps its parameters, and a blit leaves on its destination the
// material and pass it was drawn with.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public enum ColorSpace { Gamma, Linear }

    public static class QualitySettings {
        public static ColorSpace activeColorSpace = ColorSpace.Gamma;
    }

    public static class SystemInfo {
        public static bool supportsImageEffects = true;
    }

    public class Shader : Object {
        public bool isSupported { get; set; } = true;
    }

    public class Texture : Object {
    }

    public class Texture2D : Texture {
    }

    public class RenderTexture : Texture {
        public Material material { get; internal set; }
        public int pass { get; internal set; }
    }

    public class Material : Object {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The shader is ignored in this stub, while a Unity material takes it as its shader.
        /// </summary>
        public Material(Shader shader) {
        }

        public void SetFloat(string name, float value) {
            values[name] = value;
        }

        public void SetVector(string name, Vector4 value) {
            values[name] = value;
        }

        public void SetTexture(string name, Texture value) {
            values[name] = value;
        }

        public float GetFloat(string name) {
            return (float)values[name];
        }

        public Vector4 GetVector(string name) {
            return (Vector4)values[name];
        }

        public Texture GetTexture(string name) {
            return (Texture)values[name];
        }
    }

    public static class Graphics {
        public static void Blit(Texture source, RenderTexture dest) {
            Blit(source, dest, null, -1);
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat) {
            Blit(source, dest, mat, -1);
        }

        /// <summary>
        /// Nothing is drawn: only the material and pass are noted on dest, where Unity renders
        /// source into it.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) {
            dest.material = mat;
            dest.pass = pass;
        }
    }

    public class Renderer : Component {
        Material current;

        public bool enabled = true;

        /// <summary>
        /// Unity's getter gives the renderer its own copy of the material; this stub returns the
        /// one stored.
        /// </summary>
        public Material material {
            get { return current; }
            set {
                if (current != null && value != current) {
                    Console.WriteLine("material: " + name + " gets " + value.name);
                }
                current = value;
            }
        }
    }

    public class TextMesh : Component {
        public string text;
    }

    public class AddComponentMenu : Attribute {
        public AddComponentMenu(string menuName) {
        }
    }

    public class RequireComponent : Attribute {
        public RequireComponent(Type requiredComponent) {
        }
    }

    public class ExecuteInEditMode : Attribute {
    }

    public class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) {
        }
    }

    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
    }
}
