using UnityEngine;

namespace Peltarix
{
    /// Runtime skeleton below the stylized body: builds its own bone hierarchy and
    /// drives it procedurally, with no Animator and no animation clips.
    /// Every motion is speed-scaled so a standing figure is still. Grounded locomotion
    /// is one phase cycle: left and right legs run exactly opposite halves of it,
    /// each leg solved with a two-bone IK. The pelvis bobs and sways, the torso and
    /// head counter-rotate, and `air` blends a jump or fall into a tuck. Keepers get
    /// a gentle idle sway instead of a gait.
    public class WayfarerMotion : MonoBehaviour
    {
        /// <summary>
        /// Animate and AnimateLeg index this array directly, so Initialize must run first and keep
        /// this order: 0 hips, 1 spine, 2 head, 3/4 left shoulder/elbow, 5/6 right shoulder/elbow,
        /// 7/8 left thigh/knee, 9/10 right thigh/knee, 11/12 left/right ankle.
        /// </summary>
        public Transform[] bones; // exported rig order: core, head, arms, legs, ankles
        Vector3 hipsRest;
        float phase, speed, landing, air, turnLean, poseOffset;
        bool wasGrounded = true, isKeeper;

        public void Initialize(bool keeper, int poseSeed)
        {
            isKeeper = keeper;
            // Offsets every idle sine, so figures with different seeds do not breathe or sway in
            // unison; seed 3 shifts them by 2.13 rad.
            poseOffset = poseSeed * 0.71f;
            var pos = new[]
            {
                new Vector3(0, 0.90f, 0),       // Hips
                new Vector3(0, 1.00f, 0),      // Spine
                new Vector3(0, 1.40f, 0),      // Head
                new Vector3(-.19f, 1.34f, 0),  // L shoulder
                new Vector3(-.25f, 1.12f, -.035f),
                new Vector3(.19f, 1.34f, 0),   // R shoulder
                new Vector3(.25f, 1.12f, -.035f),
                new Vector3(-.095f, .87f, 0),  // L thigh
                new Vector3(-.095f, .45f, 0),
                new Vector3(.095f, .87f, 0),   // R thigh
                new Vector3(.095f, .45f, 0),
                new Vector3(-.108f, .135f, -.015f),
                new Vector3(.108f, .135f, -.015f),
            };
            // Each parent index is lower than its own, so the loop always parents to a bone it has
            // already created; -1 attaches to this object.
            int[] parent = { -1, 0, 1, 1, 3, 1, 5, 0, 7, 0, 9, 8, 10 };
            string[] names = { "Hips", "Spine", "Head", "Left shoulder", "Left elbow",
                "Right shoulder", "Right elbow", "Left thigh", "Left knee", "Right thigh",
                "Right knee", "Left ankle", "Right ankle" };
            bones = new Transform[pos.Length];
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i] = new GameObject(names[i]).transform;
                // Parenting without keeping world position, then setting the world position, means
                // the table above is in this object's space rather than relative to each parent;
                // local rotations stay identity.
                bones[i].SetParent(parent[i] < 0 ? transform : bones[parent[i]], false);
                bones[i].position = transform.TransformPoint(pos[i]);
            }
            // Captured once after placement; Animate adds bob and sway to it each frame, so the
            // hips never drift.
            hipsRest = bones[0].localPosition;
        }

        /// All angles are degrees about bone-local +X (pitch). The rig points
        /// local +Y outward, so -X pitch yaws a limb FORWARD (-Z faces the player);
        /// +X sweeps it backward.
        public void Animate(float velocity, bool grounded, float vertical, float dt,
            float steering = 0f)
        {
            // 3.5 units per second counts as a full gait; faster motion is not exaggerated, and
            // zero or negative velocity gives a still figure.
            float target = Mathf.Clamp01(velocity / 3.5f);
            // Start gently, then settle. Sharp increases in step speed read as
            // mechanical, not as a body approaching or arriving at a steady walk.
            speed = Mathf.MoveTowards(speed, target,
                dt * (target > speed ? 4.2f : 5.6f));
            // At full speed this is 1.79 cycles per second, about 0.56 s per cycle. At zero speed
            // the phase freezes and the legs hold their pose.
            phase = Mathf.Repeat(phase + dt * speed * 1.79f, 1f);
            // Set only on the frame of touchdown; at 4.6 per second it decays over about 0.22 s.
            if (grounded && !wasGrounded) landing = 1f;
            wasGrounded = grounded;
            landing = Mathf.MoveTowards(landing, 0f, dt * 4.6f);
            // Leaving the ground reaches a full tuck in about 0.15 s; touchdown clears it in about
            // 0.1 s.
            air = Mathf.MoveTowards(air, grounded ? 0f : 1f,
                dt * (grounded ? 9.5f : 6.5f));
            // Exponential smoothing that does not depend on frame rate; at 60 fps about 12% of the
            // gap closes each frame.
            turnLean = Mathf.Lerp(turnLean, steering,
                1f - Mathf.Exp(-dt * 7.8f));

            float stride = phase * Mathf.PI * 2f;
            // Zero at rest, so every gait-driven term below vanishes when standing.
            float gait = Mathf.Sin(stride) * speed;
            // A slow breathing rhythm that lifts the pelvis, spine and head slightly.
            float idleBreath = Mathf.Sin(Time.time * 1.66f + poseOffset);
            // The model is tall, so its falling
            // pose must make the visible head descend, not merely change
            // the arm angles while the crown remains high above the shoulders.
            float fall = Mathf.InverseLerp(3.7f, -4.2f, vertical);
            // Landing starts with softened knees and settles. It is deliberately
            // asymmetric in speed, which reads as impact being absorbed rather
            // than an eight-frame elevator tween back to neutral.
            float impact = landing * landing;
            // Cos of twice the stride dips the hips once per footfall; at full speed they sit
            // 0.079 low, ±0.018. A fresh landing adds up to 0.066 more.
            float bobY = (-0.079f + 0.018f * Mathf.Cos(stride * 2f)) * speed
                - impact * 0.066f - air * 0.030f + idleBreath * 0.0055f;
            float sway = isKeeper
                ? 0.018f * Mathf.Sin(Time.time * 0.79f + poseOffset) : gait * 0.020f;
            bones[0].localPosition = hipsRest + new Vector3(sway, bobY, 0);
            // The pelvis yields to travel rather than pushing ahead of the
            // shoulders: a small counter-pitch plus a lower spine produces an
            // angled, trailing torso during takeoff while leaving a standing
            // keeper essentially still.
            bones[0].localRotation = Quaternion.Euler(
                2.2f * speed + air * (8f - 6f * fall) + impact * 7f,
                gait * 3.8f,
                gait * 2.8f - turnLean * 4.2f);
            bones[1].localRotation = Quaternion.Euler(
                speed * -3.2f + idleBreath * 0.58f - air * 8f,
                -gait * 7f + turnLean * 4.2f,
                isKeeper ? sway * 64f : -gait * 2f);
            bones[2].localRotation = Quaternion.Euler(
                speed * 2.5f + air * 4f + idleBreath * 0.7f,
                isKeeper ? Mathf.Sin(Time.time * 0.58f + poseOffset) * 6f
                    : gait * 2f - turnLean * 2.7f,
                isKeeper ? Mathf.Sin(Time.time * 0.37f + poseOffset) * 1.8f
                    : turnLean * 0.8f);
            AnimateLeg(7, 8, 11, phase, bobY, -1,
                29f - fall * 10f, -57f + fall * 31f); // stride left
            AnimateLeg(9, 10, 12, Mathf.Repeat(phase + 0.5f, 1f),
                bobY, 1, 15f - fall * 10f, -37f + fall * 14f); // exact opposite

            // Arms are clearly relaxed unless motion supplies force. A keeper
            // has only the gentlest guard-holding breath. Arm action trails the
            // torso; it never "thinks" ahead of the traveller's center of mass.
            float breath = isKeeper
                ? Mathf.Sin(Time.time * 0.94f + poseOffset) * 3f : 0f;
            // Shoulder roll in degrees; the left arm takes it negated and the right as is, so both
            // hang away from the body.
            float tuckArms = isKeeper ? 8f : 2f;
            // The left arm uses -gait and the right +gait, so the arms swing against each other.
            bones[3].localRotation = Quaternion.Euler(
                -gait * 24f - air * 18f + breath, 0,
                -tuckArms - air * (15f - fall * 6f));
            bones[5].localRotation = Quaternion.Euler(
                gait * 14f - air * 13f - breath, 0,
                tuckArms + air * (12f - fall * 5f));
            bones[4].localRotation = Quaternion.Euler(
                (isKeeper ? 18f : 8f) + speed * 11f + air * 23f + breath * 0.6f, 0, 0);
            bones[6].localRotation = Quaternion.Euler(
                (isKeeper ? 25f : 5f) + speed * 6f + air * 13f - breath * 0.6f, 0, 0);
        }

        void AnimateLeg(int thigh, int knee, int ankle, float cycle, float hipOffset,
            int side, float tuck, float fold)
        {
            // Thigh sweeps straight forward and back (a single-axis pitch).
            const float liftCap = 0.155f; // maximum heel rise, metres
            // Cycle 0 to 0.56 is stance and the rest is swing; flight stays 0 throughout stance.
            float flight = Mathf.InverseLerp(0.56f, 1f, cycle);
            // Forward offset of the foot from the hip, in metres: a linear drag from +0.41 to
            // -0.41 on the ground, then an eased swing back.
            float longitudinal = cycle <= 0.56f
                ? Mathf.Lerp(0.41f, -0.41f, cycle / 0.56f)
                : Mathf.Lerp(-0.41f, 0.41f, Mathf.SmoothStep(0, 1, flight));
            float sweep = longitudinal * speed;
            float rise = Mathf.Sin(flight * Mathf.PI) * liftCap * speed;
            // The hips descend far enough that grounded strides keep variable
            // knee bend; an almost rigid leg is one of the clearest
            // puppet tells. Air then blends the pose into a readable tuck.
            const float hipBase = 0.735f;
            // hipOffset is the pelvis bob, so lower hips shorten the target and bend the knee
            // more. At full speed: 0.735 - 0.079 = 0.656.
            float targetY = hipBase + hipOffset - rise;
            // The lengths total exactly hipBase (0.42 + 0.315 = 0.735), so the cap keeps the knee
            // slightly bent. The 0.28 floor stays above 0.105, the shortest reach the bones can
            // form.
            float reach = Mathf.Clamp(Mathf.Sqrt(sweep * sweep + targetY * targetY),
                0.28f, hipBase - 0.003f);
            // Two-bone IK solve for a 0.42 m thigh and 0.315 m shin.
            float thighBone = 0.42f, shinBone = 0.315f;
            // Law of cosines for the hip angle between thigh and the hip-to-foot line; the clamp
            // keeps Acos inside its domain despite rounding.
            float bend = Mathf.Acos(Mathf.Clamp(
                (thighBone * thighBone + reach * reach - shinBone * shinBone)
                / (2f * thighBone * reach), -1f, 1f));
            // Interior knee angle minus pi: 0 for a straight leg, negative as it folds.
            float foldAngle = Mathf.Acos(Mathf.Clamp(
                (thighBone * thighBone + shinBone * shinBone - reach * reach)
                / (2f * thighBone * shinBone), -1f, 1f)) - Mathf.PI;
            float tuckPitch = (Mathf.Atan2(sweep, targetY) + bend) * Mathf.Rad2Deg;
            float foldPitch = foldAngle * Mathf.Rad2Deg;
            tuckPitch = Mathf.Lerp(tuckPitch, tuck, air);
            foldPitch = Mathf.Lerp(foldPitch, fold, air);
            // Heel strike at 9 degrees flattens by 0.12, the foot stays flat until 0.38, then
            // rolls to -16 at toe-off and back over the swing. Subtracting thigh and knee pitch
            // keeps those rotations out of the foot.
            float pitch = (cycle < 0.12f
                ? Mathf.Lerp(9f, 0f, cycle / 0.12f)
                : cycle < 0.56f
                    ? Mathf.InverseLerp(0.38f, 0.56f, cycle) * -16f
                    : Mathf.Lerp(-16f, 9f, flight)) * speed
                - tuckPitch - foldPitch;
            pitch = Mathf.Lerp(pitch, -13f, air);
            // Roll only when airborne; side spreads the legs 4 degrees apart at full tuck.
            bones[thigh].localRotation = Quaternion.Euler(tuckPitch, 0, air * side * 4f);
            bones[knee].localRotation = Quaternion.Euler(foldPitch, 0, 0);
            bones[ankle].localRotation = Quaternion.Euler(pitch, 0, 0);
        }

        void OnDestroy()
        {
            var r = GetComponent<SkinnedMeshRenderer>();
            if (r)
            {
                // Destroying shared assets removes them for every renderer using them, so this
                // suits only a mesh and materials this figure alone uses.
                if (r.sharedMesh) Destroy(r.sharedMesh);
                foreach (var m in r.sharedMaterials) if (m) Destroy(m);
            }
        }
    }
}
