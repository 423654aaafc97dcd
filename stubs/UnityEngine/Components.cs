// Stands in for the Unity engine (the host, not rebuilt here): the built-in components the scripts
// use. Physics and rendering are not simulated; these hold the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        internal override void Copied()
        {
            bools = new Dictionary<string, bool>(bools);
            floats = new Dictionary<string, float>(floats);
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        /// <summary>The clips played once, in order, for the host to read.</summary>
        public List<AudioClip> playedOnce = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            playedOnce.Add(clip);
        }
    }

    public class Canvas : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public int fontSize = 14;

        public Transform rectTransform { get { return transform; } }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour { }

    public class Slider : MonoBehaviour
    {
        public float value;
        public float maxValue = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int buildIndex;

        /// <summary>Records the scene asked for; the host reads it back.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            buildIndex = sceneBuildIndex;
            Console.WriteLine("SceneManager.LoadScene " + sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = buildIndex };
        }
    }
}

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    /// <summary>
    /// Stands in for the app store: no store is reached and a purchase request is answered unpaid,
    /// unless a test's own call has set it to pay.
    /// </summary>
    public static class Store
    {
        static bool pays;

        public static void SetPays(bool value)
        {
            pays = value;
        }

        /// <summary>The paid purchase of that product, or null when unpaid.</summary>
        public static PurchaseEventArgs InitiatePurchase(string productId)
        {
            if (!pays)
            {
                return null;
            }
            return new PurchaseEventArgs { purchasedProduct = new Product { definition = new ProductDefinition { id = productId } } };
        }
    }
}
