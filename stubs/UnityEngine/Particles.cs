// Stand-in for the Unity engine (not part of the game): particle systems whose settings hold values (nothing is simulated), gradients.
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        internal Color color;
        internal float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        internal float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        internal GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        internal GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        public Gradient() { }
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = (GradientColorKey[])(colorKeys ?? Array.Empty<GradientColorKey>()).Clone();
            this.alphaKeys = (GradientAlphaKey[])(alphaKeys ?? Array.Empty<GradientAlphaKey>()).Clone();
        }
    }

    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, Mesh = 4 }
    public enum ParticleSystemShapeType { Sphere = 0, Cone = 4, Box = 5, Circle = 10 }
    public enum ParticleSystemSimulationSpace { Local = 0 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0 }

    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public float lengthScale { get; set; } = 2;
        public Mesh mesh { get; set; }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            internal float min, max;
            internal bool range;
            public MinMaxCurve(float min, float max) { this.min = min; this.max = max; range = true; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { min = constant, max = constant };
        }

        public struct MinMaxGradient
        {
            internal Color min, max;
            internal Gradient gradient;
            public MinMaxGradient(Color min, Color max) { this.min = min; this.max = max; gradient = null; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color, color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient { gradient = gradient, min = Color.white, max = Color.white };
        }

        // The settings live on the system; each module is a view that reads and writes them.
        bool loop = true, playOnAwake = true;
        int maxParticles = 1000;
        ParticleSystemSimulationSpace simulationSpace;
        MinMaxCurve gravityModifier = 0f, startLifetime = 5f, startRotation = 0f, startSize = 1f, startSpeed = 5f, rateOverTime = 10f;
        MinMaxGradient startColor = Color.white, fadeColor = Color.white;
        bool colorOverLifetimeEnabled, rotationOverLifetimeEnabled, velocityEnabled;
        MinMaxCurve rotationZ = 0f, velocityX = 0f, velocityY = 0f, velocityZ = 0f;
        ParticleSystemSimulationSpace velocitySpace;
        ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
        float shapeRadius = 1;
        Vector3 shapeRotation, shapeScale = Vector3.one;
        internal bool playing;
        internal int particleCount;

        /// <summary>
        /// Play only sets a flag; unlike Unity, nothing is emitted from rateOverTime, so
        /// particleCount grows only through Emit.
        /// </summary>
        public void Play() => playing = true;
        /// <summary>
        /// withChildren is ignored and child systems are left as they are; in Unity, true also
        /// stops the system's children.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            playing = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) particleCount = 0;
        }
        /// <summary>
        /// Emit only raises a count, capped at maxParticles, and the count never falls as lifetimes
        /// run out because nothing is simulated; in Unity, emitted particles die after their
        /// lifetime, while here only Stop with StopEmittingAndClear resets the count.
        /// </summary>
        public void Emit(int count) => particleCount = Math.Min(maxParticles, particleCount + Math.Max(0, count));

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);
        public RotationOverLifetimeModule rotationOverLifetime => new RotationOverLifetimeModule(this);
        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public bool loop { get => ps.loop; set => ps.loop = value; }
            public bool playOnAwake { get => ps.playOnAwake; set => ps.playOnAwake = value; }
            public int maxParticles { get => ps.maxParticles; set => ps.maxParticles = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => ps.simulationSpace; set => ps.simulationSpace = value; }
            public MinMaxCurve gravityModifier { get => ps.gravityModifier; set => ps.gravityModifier = value; }
            public MinMaxCurve startLifetime { get => ps.startLifetime; set => ps.startLifetime = value; }
            public MinMaxCurve startRotation { get => ps.startRotation; set => ps.startRotation = value; }
            public MinMaxCurve startSize { get => ps.startSize; set => ps.startSize = value; }
            public MinMaxCurve startSpeed { get => ps.startSpeed; set => ps.startSpeed = value; }
            public MinMaxGradient startColor { get => ps.startColor; set => ps.startColor = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve rateOverTime { get => ps.rateOverTime; set => ps.rateOverTime = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public ParticleSystemShapeType shapeType { get => ps.shapeType; set => ps.shapeType = value; }
            public float radius { get => ps.shapeRadius; set => ps.shapeRadius = value; }
            public Vector3 rotation { get => ps.shapeRotation; set => ps.shapeRotation = value; }
            public Vector3 scale { get => ps.shapeScale; set => ps.shapeScale = value; }
        }

        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal ColorOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.colorOverLifetimeEnabled; set => ps.colorOverLifetimeEnabled = value; }
            public MinMaxGradient color { get => ps.fadeColor; set => ps.fadeColor = value; }
        }

        public struct RotationOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal RotationOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.rotationOverLifetimeEnabled; set => ps.rotationOverLifetimeEnabled = value; }
            public MinMaxCurve z { get => ps.rotationZ; set => ps.rotationZ = value; }
        }

        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal VelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.velocityEnabled; set => ps.velocityEnabled = value; }
            public ParticleSystemSimulationSpace space { get => ps.velocitySpace; set => ps.velocitySpace = value; }
            public MinMaxCurve x { get => ps.velocityX; set => ps.velocityX = value; }
            public MinMaxCurve y { get => ps.velocityY; set => ps.velocityY = value; }
            public MinMaxCurve z { get => ps.velocityZ; set => ps.velocityZ = value; }
        }
    }
}
