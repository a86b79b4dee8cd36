/*
 * Post-processes the camera image with the Atmosphere shader. Start builds a tiling noise texture
 * once. Each frame the shader gets the realm's sky photo, the camera's axes, position, field of
 * view and aspect, and whatever InkAtmosphere.Paint sets. Without a usable shader, game or realm,
 * the frame is copied through unchanged.
 */
using UnityEngine;

namespace Peltarix
{
    [RequireComponent(typeof(Camera))]
    public class Atmosphere : MonoBehaviour
    {
        Material material; Camera cameraComponent; Texture2D noise; string skyAsset;

        void Start()
        {
            cameraComponent = GetComponent<Camera>();
            // Depth mode has Unity render a depth texture that the shader can sample.
            cameraComponent.depthTextureMode = DepthTextureMode.Depth;
            material = new Material(Resources.Load<Shader>("Atmosphere"));
            Debug.Log("Atmosphere shader supported: " + material.shader.isSupported + "; color space " + QualitySettings.activeColorSpace);
            // Linear, mipmapped and set to repeat, so sampling past 0 to 1 wraps around.
            noise = new Texture2D(256, 256, TextureFormat.RGB24, true, true) { wrapMode = TextureWrapMode.Repeat, filterMode = FilterMode.Trilinear };
            var pixels = new Color[256 * 256];
            for (var y = 0; y < 256; y++)
                for (var x = 0; x < 256; x++)
                {
                    var u = x / 256f; var v = y / 256f;
                    // Each channel uses its own frequency and offset (4 and 0, 7 and 13, 11 and
                    // 37), so the three are not copies of one another.
                    pixels[y * 256 + x] = new Color(Periodic(u, v, 4f, 0), Periodic(u, v, 7f, 13), Periodic(u, v, 11f, 37));
                }
            noise.SetPixels(pixels); noise.Apply(); material.SetTexture("_NoiseTex", noise);
        }

        static float Periodic(float x, float y, float frequency, float offset)
        {
            // Blends samples one period apart, weighted by x and then by y. At x 0 the first
            // sample is taken; as x nears 1 the second takes over, and at x 1 it reads the same
            // place as x 0, so the edges meet.
            var a = Mathf.Lerp(Mathf.PerlinNoise(x * frequency + offset, y * frequency + offset), Mathf.PerlinNoise((x - 1) * frequency + offset, y * frequency + offset), x);
            var b = Mathf.Lerp(Mathf.PerlinNoise(x * frequency + offset, (y - 1) * frequency + offset), Mathf.PerlinNoise((x - 1) * frequency + offset, (y - 1) * frequency + offset), x);
            return Mathf.Lerp(a, b, y);
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            var game = PeltarixGame.Instance;
            if (!material || !material.shader.isSupported || !game || game.realm == null) { Graphics.Blit(source, destination); return; }
            var sky = InkAtmosphere.SkyAsset(game.realm);
            // The sky texture is loaded only when the asset name changes.
            if (skyAsset != sky) { material.SetTexture("_PhotoHorizon", Resources.Load<Texture2D>("SceneArt/" + sky)); skyAsset = sky; }
            material.SetVector("_RayRight", transform.right);
            material.SetVector("_RayUp", transform.up);
            material.SetVector("_RayForward", transform.forward);
            material.SetVector("_Eye", transform.position);
            material.SetFloat("_TanFov", Mathf.Tan(cameraComponent.fieldOfView * 0.5f * Mathf.Deg2Rad));
            material.SetFloat("_Aspect", cameraComponent.aspect);
            InkAtmosphere.Paint(material, game.realm, game.player);
            Graphics.Blit(source, destination, material);
        }

        void OnDestroy()
        {
            // Both objects were created at runtime, so they are destroyed with the component.
            if (material) Object.Destroy(material);
            if (noise) Object.Destroy(noise);
        }
    }
}
