/*
 * Builds and updates the decorative layer of a realm and records scripted video. BuildPolish runs
 * ApplySeasonLook for lights, ambient and fog, rebuilds the shared materials and underside meshes,
 * and spawns the goal beacon, its motes and the avatar ring. UpdateBeacon and UpdateUndersides
 * then keep those objects placed against the current 4D frame. The recording coroutines move the
 * player through route waypoints, turn the slice and push each captured frame to the encoder's
 * standard input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Unity.Collections;

namespace Peltarix {
public partial class PeltarixGame : MonoBehaviour {
    Box4 RenderBox(int i) {
        // Returns the box grown by renderInflate[i] on all four half-extents, or the box unchanged
        // when the array has no entry for it. For example, half (1,2,1,1) with 0.1 becomes
        // (1.1,2.1,1.1,1.1). Orientation is not a constructor argument, so the initializer copies
        // it.
        Box4 source = realm.boxes[i]; if (i >= renderInflate.Length) return source;
        float expand = renderInflate[i];
        return new Box4(source.center, source.half + new Vector4(expand, expand, expand, expand), source.color, source.solid, source.name) { orientation = source.orientation };
    }
    public static void SkyFor(int region, out Color top, out Color horizon, out Color sun, out float stars) {
        // The clamp keeps the lookup inside the eight table rows. Region 9 uses row 7 and region
        // -1 uses row 0.
        int r = Mathf.Clamp(region, 0, 7);
        top = Realm.Hex(SkyTop[r]); horizon = Realm.Hex(SkyHorizon[r]); sun = Realm.Hex(SkySun[r]); stars = SkyStars[r];
    }
    void BuildPolish() {
        // Lighting and fog are set before any material is built.
        ApplySeasonLook();
        // Made once and kept across builds, because MakeParticles assigns it to every mote and
        // burst renderer.
        if (!sparkMaterial) sparkMaterial = new Material(Resources.Load<Shader>("Spark"));
        undersides.Clear();
        // UndersideMesh appends each mesh it creates to polishMeshes, so the meshes from the
        // previous build are freed here.
        foreach (var m in polishMeshes) if (m) Destroy(m);
        polishMeshes.Clear();
        // The beacon and face materials are recreated on each build, so the old ones are destroyed first.
        if (beaconMaterial) Destroy(beaconMaterial);
        if (faceMaterial) Destroy(faceMaterial);
        // Region 3 gets the snow texture and every other region gets the cliff texture.
        var seasonTexture = Resources.Load<Texture2D>(realm.region == 3 ? "SeasonMaterials/snow_03_diff" : "SeasonMaterials/marble_cliff_01_diff");
        var faceMat = faceMaterial = new Material(Shader.Find("Standard")); faceMat.mainTexture = seasonTexture; faceMat.SetFloat("_Glossiness", 0.08f);
        SkyFor(realm.region, out Color top, out _, out _, out _);
        // The stone colour is pulled 55% toward a grey-brown, then 15% toward the sky's top
        // colour, so the rock faces pick up a little of the sky tint.
        faceMat.color = Color.Lerp(Color.Lerp(realm.stone, new Color(0.42f, 0.38f, 0.34f), 0.55f), top, 0.15f);
        for (int i = 0; i < 0; i++) {
            var b = realm.boxes[i];
            if (!b.solid || b.half.x < 2.5f || b.half.z < 2.5f || Mathf.Abs(b.center.y + b.half.y) > 1.2f) continue;
            var under = new GameObject("Floating island underside");
            under.transform.SetParent(root, false);
            under.AddComponent<MeshFilter>().sharedMesh = UndersideMesh(realmIndex * 7 + i);
            var visual = under.AddComponent<MeshRenderer>(); visual.sharedMaterial = faceMat; visual.shadowCastingMode = ShadowCastingMode.Off;
            undersides.Add(new KeyValuePair<int, Transform>(i, under.transform));
        }
        // Lists every solid box wider than 2 on X, which helps when checking which ground boxes
        // could carry an underside.
        Debug.Log("Polish: " + undersides.Count + " island undersides; ground candidates " + string.Join(",", realm.boxes.FindAll(b => b.solid && b.half.x > 2).ConvertAll(b => b.name + " c" + b.center + " h" + b.half)));
        floatingRocks.Clear();
        // Seeded from the realm index, so the same realm always draws the same sequence of random
        // values.
        var random = new System.Random(311 + realmIndex);
        for (int r = 0; r < 0; r++) {
            var rock = new GameObject("Drifting rock");
            rock.transform.SetParent(root, false);
            rock.AddComponent<MeshFilter>().sharedMesh = UndersideMesh(900 + realmIndex * 13 + r);
            rock.AddComponent<MeshRenderer>().sharedMaterial = faceMat;
            int rocks = MobileMode ? 5 : 8;
            float angle = r * Mathf.PI * 2f / rocks + (float)random.NextDouble() * 0.6f, radius = 15f + (float)random.NextDouble() * 7f;
            float scale = 0.8f + (float)random.NextDouble() * 1.6f;
            float rockHeight = -2.5f + (float)random.NextDouble() * 5f;
            rock.transform.localPosition = new Vector3(Mathf.Cos(angle) * radius, rockHeight, Mathf.Sin(angle) * radius);
            rock.transform.localScale = new Vector3(scale, scale * 0.9f, scale);
            rock.transform.localRotation = Quaternion.Euler(0, (float)random.NextDouble() * 360f, 0);
            var moss = new GameObject("Rock top"); moss.transform.SetParent(rock.transform, false); moss.transform.localScale = new Vector3(0.96f, -0.32f, 0.96f); moss.transform.localRotation = Quaternion.Euler(0, 40, 0); moss.AddComponent<MeshFilter>().sharedMesh = UndersideMesh(1700 + realmIndex * 13 + r); moss.AddComponent<MeshRenderer>().sharedMaterial = faceMat;
            floatingRocks.Add(rock.transform);
        }
        // The beacon's colour is written every frame by UpdateBeacon through beaconMaterial, not
        // through the accent passed here.
        beacon = MakePrimitive(PrimitiveType.Cylinder, root, Vector3.zero, new Vector3(0.5f, 4.5f, 0.5f), realm.accent, false);
        beacon.name = "Goal beacon";
        beaconMaterial = new Material(Resources.Load<Shader>("Beacon"));
        beacon.GetComponent<Renderer>().sharedMaterial = beaconMaterial;
        beacon.GetComponent<Renderer>().shadowCastingMode = ShadowCastingMode.Off;
        // Non-burst motes loop on their own, so a single Play is enough. UpdateBeacon only moves
        // them and changes their emission rate.
        beaconMotes = MakeParticles("Goal motes", root, realm.accent, false);
        beaconMotes.Play();
        // Rotating 90° on X lays the ring flat around the avatar's feet, and the 0.04 lift keeps
        // it just off the floor.
        var ring = Ring(avatar, 0.42f, 0.028f, realm.accent * 0.8f);
        ring.transform.localRotation = Quaternion.Euler(90, 0, 0); ring.transform.localPosition = Vector3.up * 0.04f; ring.name = "Wayfarer ring";
        // Places the new undersides against the current box meshes straight away.
        UpdateUndersides();
    }
    void ApplySeasonLook() {
        SkyFor(realm.region, out Color top, out Color horizon, out _, out _);
        // When no light named Moonlight exists, only the light settings are skipped. Ambient, fog
        // and the background colour are still applied.
        var key = GameObject.Find("Moonlight");
        if (key) {
            var sunlight = key.GetComponent<Light>();
            sunlight.color = Color.Lerp(Color.white, InkAtmosphere.SunColor(realm), 0.46f);
            sunlight.intensity = InkAtmosphere.KeyStrength(realm);
            sunlight.shadowStrength = realm.index == 3 ? 0.53f : 0.86f;
            // LookRotation points the light's forward axis along the negated sun direction, so the
            // light shines from the sun toward the scene.
            sunlight.transform.rotation = Quaternion.LookRotation(-InkAtmosphere.SunDirection(realm), Vector3.up);
        }
        RenderSettings.ambientSkyColor = InkAtmosphere.Ambient(realm);
        RenderSettings.ambientEquatorColor = new Color(0.38f, 0.38f, 0.40f);
        RenderSettings.ambientGroundColor = new Color(0.16f, 0.145f, 0.13f);
        // The fog colour sits 40% of the way from the horizon colour to the top colour.
        RenderSettings.fogColor = Color.Lerp(horizon, top, 0.4f);
        if (cam) cam.backgroundColor = top;
    }
    /// <summary>
    /// Builds a unit rock cone hanging below y=0. It has 9 rings of 33 vertices, and the last
    /// vertex of each ring repeats the first so the U coordinate can run 0 to 5 across the seam.
    /// </summary>
    Mesh UndersideMesh(int seed) {
        var verts = new List<Vector3>(); var uvs = new List<Vector2>(); var tris = new List<int>();
        float noiseSeed = seed * 1.37f;
        const int rings = 8, around = 32;
        for (int r = 0; r <= rings; r++) {
            float t = r / (float)rings;
            // The radius shrinks from 0.5 at the top ring to 0 at the bottom ring, following 1 -
            // t^1.5.
            float radius = (1f - Mathf.Pow(t, 1.5f)) * 0.5f;
            for (int a = 0; a <= around; a++) {
                float angle = a / (float)around * Mathf.PI * 2f;
                float cos = Mathf.Cos(angle), sin = Mathf.Sin(angle);
                // At t=0 this stretches the circle out to a square. At 45° the factor is 1/0.707 =
                // 1.414, so the corner reaches 0.707 and the outline becomes a square of
                // half-width 0.5. Because SmoothStep clamps, the shape is fully round once t
                // reaches 0.625.
                float x = Mathf.Lerp(1f / Mathf.Max(Mathf.Abs(cos), Mathf.Abs(sin)), 1f, Mathf.SmoothStep(0, 1, t * 1.6f));
                // The top ring is left unwarped so it matches the box footprint exactly. The lower
                // rings vary by up to ±27.5% in radius.
                float warpRadius = r == 0 ? 1f : 1f + (Mathf.PerlinNoise(noiseSeed + Mathf.Cos(angle)*1.7f + 2, noiseSeed + Mathf.Sin(angle) * 1.7f + t * 3) - 0.5f) * 0.55f;
                verts.Add(new Vector3(cos * radius * x * warpRadius, -t + (r == 0 ? 0f : (Mathf.PerlinNoise(noiseSeed + angle, t * 5) - 0.5f) * 0.1f), sin * radius * x * warpRadius));
                uvs.Add(new Vector2(a / (float)around * 5f, t * 2.2f));
            }
        }
        // The tip sits at -1.08, a little below the last ring, which has collapsed to a point near
        // y=-1.
        int tip = verts.Count; verts.Add(new Vector3(0, -1.08f, 0)); uvs.Add(new Vector2(0.5f, 2.4f));
        int perRing = around + 1;
        for (int r = 0; r < rings; r++) for (int a = 0; a < around; a++) {
            int i = r * perRing + a, right = i + 1, below = i + perRing, belowRight = below + 1;
            tris.AddRange(new[] { i, right, below, right, belowRight, below });
        }
        // Fans the last ring into the tip.
        for (int a = 0; a < around; a++) { int i = rings * perRing + a; tris.AddRange(new[] { i, i + 1, tip }); }
        var first = verts[tris[0]];
        var normal = Vector3.Cross(verts[tris[1]] - first, verts[tris[2]] - first);
        var outward = new Vector3(first.x, 0, first.z);
        // Tests the winding of the first triangle against the horizontal outward direction of its
        // first vertex. If the normal points inward, every triangle is flipped by swapping its
        // first two indices.
        if (Vector3.Dot(normal, outward) < 0)
            for (int i = 0; i < tris.Count; i += 3) { int swap = tris[i]; tris[i] = tris[i + 1]; tris[i + 1] = swap; }
        var mesh = new Mesh(); mesh.name = "Island underside"; mesh.SetVertices(verts); mesh.SetUVs(0, uvs); mesh.SetTriangles(tris, 0);
        // Registered in polishMeshes so the next BuildPolish destroys it.
        mesh.RecalculateNormals(); mesh.RecalculateBounds(); polishMeshes.Add(mesh); return mesh;
    }
    void UpdateUndersides() {
        foreach (var pair in undersides) {
            // The key indexes meshes, so a stale index or a destroyed transform is skipped.
            if (pair.Key >= meshes.Count || !pair.Value) continue;
            var mesh = meshes[pair.Key];
            if (mesh.vertexCount == 0) { pair.Value.gameObject.SetActive(false); continue; }
            var bounds = mesh.bounds;
            // Empty meshes and footprints under 0.8 on either side hide the underside instead of
            // showing a tiny rock.
            if (bounds.size.x < 0.8f || bounds.size.z < 0.8f) { pair.Value.gameObject.SetActive(false); continue; }
            pair.Value.gameObject.SetActive(true);
            // The depth is 0.55 times the larger footprint side. A 4 by 6 footprint gives a Y
            // scale of 3.3, so the unit tip at -1.08 hangs about 3.56 below.
            float scale = Mathf.Max(bounds.size.x, bounds.size.z) * 0.55f;
            pair.Value.localPosition = new Vector3(bounds.center.x, bounds.min.y + 0.02f, bounds.center.z);
            // The unit top spans -0.5 to 0.5, so scaling by the bounds size matches the footprint,
            // and the extra 2% covers the box edges.
            pair.Value.localScale = new Vector3(bounds.size.x * 1.02f, scale, bounds.size.z * 1.02f);
        }
    }
    void UpdateBeacon(Vector4 origin) {
        // The offset is added to the current position on every call, so each rock's height
        // accumulates a slow sine drift.
        for (int i = 0; i < floatingRocks.Count; i++) if (floatingRocks[i]) { var p = floatingRocks[i].localPosition; p.y += Mathf.Sin(Time.time * 0.6f + i * 1.7f) * 0.0025f; floatingRocks[i].localPosition = p; }
        if (!beacon) return;
        // Once the quest is complete, the beacon marks the exit instead of the current step.
        int q = QuestComplete() ? -1 : QuestIndex();
        Vector4 target = q < 0 ? realm.exit : realm.steps[q].position;
        Vector4 local = frame.Local(target - origin);
        // Full visibility holds while the target is within 0.4 of the slice in W, falling to zero
        // at 1.6. For example, w=1.0 gives 1 - 0.6/1.2 = 0.5.
        float visible = Mathf.Clamp01(1f - (Mathf.Abs(local.w) - 0.4f) / 1.2f);
        // Proximity is 0 within 0.8 of the target and 1 beyond 2.8, so the beacon dims to 0.16
        // strength when the player is close and reaches 0.6 when far.
        float proximity = Mathf.Clamp01((Vector4.Distance(player, target) - 0.8f) / 2f);
        float alpha = observatory || title ? 0 : visible * Mathf.Lerp(0.16f, 0.6f, proximity);
        beacon.localPosition = (Vector3)local + Vector3.up * 2.3f;
        // Pulses the width by ±12%.
        float pulse = 1 + Mathf.Sin(Time.time * 2.2f) * 0.12f;
        beacon.localScale = new Vector3(0.22f * pulse, 2.3f, 0.22f * pulse);
        beaconMaterial.color = realm.accent * (0.6f * alpha);
        // Emission follows alpha, peaking at 14 × 0.6 = 8.4 particles per second.
        if (beaconMotes) { beaconMotes.transform.localPosition = (Vector3)local; var emit = beaconMotes.emission; emit.rateOverTime = 14f * alpha; }
    }
    ParticleSystem MakeParticles(string name, Transform parent, Color color, bool burst) {
        var host = new GameObject(name); host.transform.SetParent(parent, false);
        // The system is stopped and cleared before it is configured. playOnAwake is only switched
        // off a few lines later.
        var particles = host.AddComponent<ParticleSystem>(); particles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        var main = particles.main;
        main.loop = !burst; main.playOnAwake = false;
        main.startLifetime = burst ? new ParticleSystem.MinMaxCurve(0.8f, 1.5f) : new ParticleSystem.MinMaxCurve(2f, 3.2f);
        main.startSpeed = burst ? new ParticleSystem.MinMaxCurve(2.2f, 5.5f) : new ParticleSystem.MinMaxCurve(0f, 0f);
        main.startSize = burst ? new ParticleSystem.MinMaxCurve(0.035f, 0.15f) : new ParticleSystem.MinMaxCurve(0.04f, 0.11f);
        main.startColor = new ParticleSystem.MinMaxGradient(color, Color.Lerp(color, Color.white, 0.6f));
        // Local simulation makes live particles follow the parent as it is moved.
        main.simulationSpace = ParticleSystemSimulationSpace.Local; main.maxParticles = burst ? 200 : 60;
        main.gravityModifier = burst ? 0.45f : 0f;
        // Bursts emit nothing over time, so their particles come only from explicit Emit calls.
        var emission = particles.emission; emission.rateOverTime = burst ? 0f : 14f;
        var shape = particles.shape;
        shape.shapeType = burst ? ParticleSystemShapeType.Sphere : ParticleSystemShapeType.Circle;
        shape.radius = burst ? 0.25f : 0.6f;
        // Turns the emission circle to lie flat, so the motes start in a ring on the ground and
        // the velocity curve below lifts them upward.
        if (!burst) shape.rotation = new Vector3(90, 0, 0);
        if (!burst) {
            var drift = particles.velocityOverLifetime; drift.enabled = true; drift.space = ParticleSystemSimulationSpace.Local;
            drift.x = new ParticleSystem.MinMaxCurve(-0.06f, 0.06f); drift.y = new ParticleSystem.MinMaxCurve(0.5f, 1.3f); drift.z = new ParticleSystem.MinMaxCurve(-0.06f, 0.06f);
        }
        var fade = particles.colorOverLifetime; fade.enabled = true;
        var gradient = new Gradient();
        gradient.SetKeys(new[] { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) },
            new[] { new GradientAlphaKey(0, 0), new GradientAlphaKey(1, 0.15f), new GradientAlphaKey(1, 0.6f), new GradientAlphaKey(0, 1) });
        fade.color = gradient;
        var render = host.GetComponent<ParticleSystemRenderer>(); render.sharedMaterial = sparkMaterial;
        render.renderMode = ParticleSystemRenderMode.Billboard; render.shadowCastingMode = ShadowCastingMode.Off;
        return particles;
    }
    public void Celebrate(Vector4 position, bool big) {
        if (!root || validation) return;
        // New effects are built in the host's current portable frame and then
        // travel through a fixed parent; never a stale world-space position.
        var host = new Vector4(player.x, 0, player.z, player.w);
        var burst = MakeParticles("Rite restored", root, realm.accent, true);
        burst.transform.localPosition = (Vector3)frame.Local(position - host) + Vector3.up * 0.9f;
        burst.Play(); burst.Emit(big ? 170 : 70);
        if (big) {
            var secondary = MakeParticles("Chamber restored", root, new Color(1f, 0.86f, 0.55f), true);
            // player - host leaves only the player's height, so the secondary burst appears at the
            // player, 1.2 higher.
            secondary.transform.localPosition = (Vector3)frame.Local(player - host) + Vector3.up * 1.2f;
            secondary.Play(); secondary.Emit(120);
            // Three seconds outlasts the longest burst lifetime of 1.5, so no live particles are
            // cut off.
            UnityEngine.Object.Destroy(secondary.gameObject, 3f);
        }
        UnityEngine.Object.Destroy(burst.gameObject, 3f);
    }
    IEnumerator CaptureVideoFrame() {
        // In QA-only runs no image is captured. The scene is rebuilt, and a frame yielded, only on
        // every 40th call.
        if (qaOnly) { videoFrames++; if (videoFrames % 40 == 0) { Rebuild(); CameraUpdate(); yield return null; } yield break; }
        // Waiting for the end of the frame lets the screenshot include the finished render.
        Rebuild(); CameraUpdate(); yield return new WaitForEndOfFrame();
        // The capture target is recreated whenever the screen size changes, and the old one is
        // released first.
        if (screenCapture == null || screenCapture.width != Screen.width || screenCapture.height != Screen.height) {
            if (screenCapture) { screenCapture.Release(); UnityEngine.Object.Destroy(screenCapture); }
            screenCapture = new RenderTexture(Screen.width, Screen.height, 0); screenCapture.Create();
        }
        ScreenCapture.CaptureScreenshotIntoRenderTexture(screenCapture);
        Graphics.Blit(screenCapture, scaledCapture);
        var active = RenderTexture.active; RenderTexture.active = scaledCapture;
        // ReadPixels reads from RenderTexture.active, so the previous active target is restored
        // right after.
        captureTexture.ReadPixels(new Rect(0, 0, VideoWidth, VideoHeight), 0, 0, false);
        RenderTexture.active = active;
        NativeArray<byte> raw = captureTexture.GetRawTextureData<byte>();
        // Each call writes one raw frame to the encoder's standard input.
        encoder.StandardInput.BaseStream.Write(raw.ToArray(), 0, raw.Length); videoFrames++;
    }
    /// <summary>
    /// Uses 20 frames per second of held time, so 1.5 seconds gives 30 frames.
    /// </summary>
    IEnumerator HoldVideo(float seconds) { for (int i = 0; i < Mathf.RoundToInt(seconds * 20); i++) yield return CaptureVideoFrame(); }
    IEnumerator TurnVideo(float x, float z = 0) {
        float fromX = recordingXW, fromZ = recordingZW, magnitude = Mathf.Abs(x - fromX) + Mathf.Abs(z - fromZ);
        // Twelve frames are used per unit of total angle change, with at least one. A turn from 0
        // to π/2 takes ceil(18.85) = 19 frames.
        int count = Mathf.Max(1, Mathf.CeilToInt(magnitude * 12));
        for (int i = 1; i <= count; i++) {
            float t = Mathf.SmoothStep(0, 1, i / (float)count);
            // The frame is rebuilt from a fresh Frame4 at each step, so the XW and ZW angles are
            // absolute values rather than added to the previous ones.
            frame = new Frame4(); frame.Rotate(0, 3, Mathf.Lerp(fromX, x, t)); frame.Rotate(2, 3, Mathf.Lerp(fromZ, z, t));
            yield return CaptureVideoFrame();
        }
        // The final angles are stored so the next turn starts from them.
        recordingXW = x; recordingZW = z;
    }
    IEnumerator WalkRoute(Vector4 goal, string label) {
        var route = Navigation4D.Route(realm, player, goal, false);
        if (route == null) throw new Exception("No route in " + realmIndex + ": " + label);
        int ticks = 0;
        foreach (var waypoint in route) {
            int attempts = 0;
            // Each waypoint gets at most 600 ticks (10 simulated seconds). Running out throws
            // below rather than looping forever. The walk ends once the goal is within 1.05,
            // Collect's reach and the shortest one that the rites, the memory and the gate need.
            while (Vector4.Distance(player, waypoint) > 0.01f && Vector4.Distance(player, goal) >= 1.05f && attempts++ < 600) {
                var delta = waypoint - player; delta.y = 0;
                bool wMove = Mathf.Abs(delta.w) > .005f;
                // Movement along W takes priority and is capped at 0.052 per tick. An XZ step is
                // taken only once W is within 0.005 of the waypoint.
                if (wMove) delta = new Vector4(0, 0, 0, Mathf.Clamp(delta.w, -.052f, .052f));
                else { delta.w = 0; if (delta.magnitude > .052f) delta = delta.normalized * .052f; }
                float desiredX = wMove ? Mathf.PI / 2 : 0f;
                // Walking along W needs XW at 90° and X/Z walking needs it at 0. Either case also
                // needs ZW at 0, and the turn is recorded before moving.
                if (Mathf.Abs(recordingXW - desiredX) > .01f || Mathf.Abs(recordingZW) > .01f) {
                    recordingCaption = label + (wMove ? "\n] · Turn XW by 90°, then walk along the revealed W direction." : "\nB · Reset the slice to walk through X and Z.");
                    yield return TurnVideo(desiredX);
                }
                // Jumps only when grounded and the waypoint is more than 0.08 higher, starting at
                // 6.1 upward speed, which falls by 0.25 each tick.
                if (waypoint.y > player.y + .08f && grounded) { yVelocity = 6.1f; grounded = false; recordingCaption = label + "\nSPACE · Jump forward to the next stair."; }
                else if (grounded) recordingCaption = label + (wMove ? "\nFollow W through the rotated slice." : "\nWASD · Follow the path and the coordinate display.");
                // The step is expressed in the frame and its W part dropped before converting
                // back. With XW at 90°, this turns a W step into in-slice motion.
                var local = frame.Local(delta); local.w = 0;
                MoveHorizontal(frame.World(local));
                yVelocity -= .25f; MoveVertical(yVelocity * (1 / 60f));
                Collect(); AnimateCharacter(1 / 60f);
                // Capturing every third 60 Hz tick gives 20 frames per simulated second, which
                // matches HoldVideo.
                if (++ticks % 3 == 0) yield return CaptureVideoFrame();
            }
            if (attempts >= 600) throw new Exception("Stalled in " + realmIndex + " at " + player + " toward " + waypoint);
        }
    }
}
}
