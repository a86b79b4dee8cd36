/*
 * Draws the mobile touch HUD each GUI pass and keeps the player out of prop solids and unlit quest
 * pedestals, judging each by its offset in the rotated 4D frame. Quest progress for each realm is
 * a bitmask in save.lights, and the current step is always the lowest unset bit. MobileHUD,
 * QuestCaption and UpdateQuestVisuals read that bitmask and the carrying/echo flags, while
 * InteractQuest writes them and RestoreQuestState rebuilds the flags by replaying the set bits.
 * Prop collision runs in order: AttachPropSolids assigns blocks and a horizontal reach,
 * GetPropBody maps feet into a prop's local space, and the penetration helpers decide whether a
 * move is blocked or a fall should land.
 */
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        /// <summary>
        /// Everything here is immediate-mode drawing, so it is rebuilt on every OnGUI-style call.
        /// The only state it changes is the objective timer fields and objectiveRect.
        /// </summary>
        void MobileHUD()
        {
            var accent = realm.accent;
            var ink = Realm.Hex("F5A8C8");
            // QuestIndex returns steps.Count when all steps are lit, so completion is mapped to -1
            // explicitly. The marker then aims at the exit and the banner says "gate".
            int index = QuestComplete() ? -1 : QuestIndex();
            var target = index < 0
                ? realm.exit
                : realm.steps[index].position;
            // A target more than 0.85 along local w is treated as outside the visible slice. Its
            // marker is drawn at 0.35 alpha, and the banner says "hidden in 4D".
            bool other = Mathf.Abs(frame.Local(target - player).w) > 0.85f;
            if(cam)
            {
                // Only x, z and w of the player are subtracted, so the height stays the target's
                // world height plus 1.6. The cast to Vector3 drops w before projection.
                var point = cam.WorldToScreenPoint((Vector3)frame.Local(
                    target + new Vector4(0f, 1.6f, 0f, 0f)
                    - new Vector4(player.x, 0f, player.z, player.w)));
                // Points behind the camera come back with negative z and would otherwise project
                // mirrored onto the screen.
                if(point.z > 0f)
                {
                    var marker = TouchPoint(point);
                    // The marker is drawn only inside a band 40 px from each side and between y
                    // 120 and 700 + mobileExtraHeight. Outside it nothing is drawn and there is no
                    // edge clamp.
                    if(marker.x > 40f && marker.x < mobileWidth - 40f
                        && marker.y > 120f && marker.y < 700f + mobileExtraHeight)
                    {
                        // The pulse swings ±8% at 3 rad/s on unscaled time, so it keeps moving
                        // even when Time.timeScale is zero.
                        float pulse = 1f + Mathf.Sin(Time.unscaledTime * 3f) * 0.08f;
                        Disc(marker, 20f * pulse, Fade(accent, other ? 0.35f : 0.95f), 4f);
                        Disc(marker, 6f, Fade(accent, other ? 0.35f : 0.95f), 0f);
                        if(other) Shadowed(new Rect(marker.x - 140f, marker.y + 24f, 280f, 30f),
                                "in another slice · turn the weave",
                                new GUIStyle(mobileSmall) { alignment = TextAnchor.UpperCenter,
                                    fontSize = 18 },
                                1f);
                    }
                }
            }

            // The width is capped at 520 and shrinks on narrow screens. For example, mobileWidth
            // 900 gives a 380 px banner.
            float banner = Mathf.Min(520f, mobileWidth - 520f);
            Round(new Rect(18f, 16f, banner, 78f), new Color(0.02f, 0.04f, 0.06f, 0.50f), 22f);
            Shadowed(new Rect(38f, 18f, banner - 36f, 43f), realm.name,
                    new GUIStyle(mobileHeading) { fontSize = 30, wordWrap = false,
                        clipping = TextClipping.Clip }, 1f);
            string lights = "";
            // One filled dot is drawn per lit step and a hollow dot per unlit one. CountLights is
            // re-evaluated on every iteration.
            for(int i = 0; i < realm.steps.Count; i++) lights += i < CountLights() ? "● " : "○ ";
            // Vector4.Distance includes the w offset, so the metres shown can exceed the on-screen
            // distance to the marker.
            Shadowed(new Rect(40f, 57f, banner - 40f, 31f), lights + "   " + (index < 0 ? "gate " : "next ")
                    + Vector4.Distance(player, target).ToString("0")
                    + " m  ·  " + (other ? "hidden in 4D" : "in view")
                    + (save.memories[realmIndex] ? "   ✦" : ""), mobileSmall);

            // The key changes whenever the realm or the step changes. For example, realm 3 step 2
            // gives 302. Any change reopens the full objective text for 6 seconds.
            int objectiveKey = realmIndex * 100 + index;
            if(objectiveKey != this.objectiveKey)
            {
                this.objectiveKey = objectiveKey;
                objectiveOpen = true;
                objectiveUntil = Time.unscaledTime + 6.0f;
            }
            // Once the 6 seconds lapse, the caption collapses to its first line below.
            if(objectiveOpen && Time.unscaledTime > objectiveUntil) objectiveOpen = false;
            bool announcing = Time.unscaledTime < toastUntil;
            string caption = announcing ? TouchCaption(toast) : MobileCaption();
            // A collapsed caption keeps only the text before the first newline and adds "›". A
            // newline at index 0, or none at all, leaves the whole caption.
            if(!announcing && !objectiveOpen)
            {
                int fold = caption.IndexOf('\n');
                caption = (fold > 0 ? caption.Substring(0, fold) : caption) + "   ›";
            }
            // The box is 46% of the screen width, capped at 700. Its height is the caption wrapped
            // to the inner width plus 22 px of padding, capped at 214.
            float notice = Mathf.Min(700f, mobileWidth * 0.46f);
            float noticeHeight = Mathf.Min(214f, mobileText.CalcHeight(
                new GUIContent(caption), notice - 40f) + 22f);
            objectiveRect = new Rect(18f, 102f, notice, noticeHeight);
            Round(objectiveRect,
                    announcing ? new Color(0.05f, 0.12f, 0.12f, 0.78f)
                        : new Color(0.02f, 0.04f, 0.06f, 0.52f), 20f);
            // The accent stripe along the left edge appears only while a toast is showing.
            if(announcing) Round(new Rect(18f, 102f, 6f, noticeHeight), accent, 3f);
            Shadowed(new Rect(38f, 112f, notice - 40f, noticeHeight - 16f), caption, mobileText);

            bool rotated = ViewRotated();
            // The Reset button is filled with the accent while the view is rotated. Otherwise it
            // gets a dark fill with a white outline.
            Round(ResetRect, rotated ? Fade(accent, 0.9f) : new Color(0.02f, 0.04f, 0.06f, 0.58f), 34f);
            if(!rotated) Round(ResetRect, new Color(1f, 1f, 1f, 0.18f), 34f, 2f);
            GUI.Label(ResetRect, "Reset view", rotated ? mobileButtonDark : mobileButton);

            Round(SoundRect, new Color(0.02f, 0.04f, 0.06f, 0.58f), 34f);
            // The outline is fainter when muted, and the label text is also dimmed to 55% alpha.
            Round(SoundRect, new Color(1f, 1f, 1f, music.Muted ? .08f : .18f), 34f, 2f);
            GUI.Label(SoundRect, music.Muted ? "Muted" : "Sound", music.Muted
                        ? new GUIStyle(mobileButton) { normal = { textColor =
                            new Color(1f, 1f, 1f, 0.55f) } } : mobileButton);
            Round(MenuRect, new Color(0.02f, 0.04f, 0.06f, 0.58f), 34f);
            Round(MenuRect, new Color(1f, 1f, 1f, 0.18f), 34f, 2f);
            GUI.Label(MenuRect, "Menu", mobileButton);

            // While a finger owns the stick, it is drawn where the touch began at full strength.
            // Otherwise it sits at StickHome at 60% strength with a "MOVE" hint.
            var stickCenter = moveFinger >= 0 ? stickOrigin : StickHome;
            float stickStrength = moveFinger >= 0 ? 1f : 0.6f;
            Disc(stickCenter, 77f, new Color(0.02f, 0.04f, 0.06f, 0.24f * stickStrength));
            Disc(stickCenter, 77f, Fade(ink, 0.55f * stickStrength), 3f);
            // The knob travels stick × 43.12 px (77 × 0.56). For example, a stick of (1, 0) puts
            // it 43 px right of centre.
            var knobCenter = stickCenter + stick * (77f * 0.56f);
            Disc(knobCenter, 30f, Fade(ink, 0.52f + 0.36f * stickStrength));
            Disc(knobCenter, 30f, new Color(1f, 1f, 1f, 0.45f), 2f);
            if(moveFinger < 0) Shadowed(new Rect(stickCenter.x - 77f, stickCenter.y + 77f + 5f,
                    154f, 26f), "MOVE", new GUIStyle(mobileSmall) { alignment = TextAnchor.UpperCenter,
                        fontSize = 17 }, 0.82f);

            var dialCenter = DialCenter;
            bool held = dialFinger >= 0;
            Disc(dialCenter, DialRadius, new Color(0.02f, 0.04f, 0.06f, held ? .42f : .25f));
            Disc(dialCenter, DialRadius, Fade(ink, held ? .96f : .73f), 3f);
            Disc(dialCenter, DialRadius * .39f, Fade(ink, .39f), 2f);
            var glyph = new GUIStyle(mobileButton) { fontSize = 30,
                            font = mobileSymbols ? mobileSymbols : mobileButton.font };
            var glyphSmall = new GUIStyle(mobileSmall) { fontSize = 16,
                            alignment = TextAnchor.MiddleCenter };
            // Dragging on axis 0 dims the up/down arrows and the ZW label. Axis 1 dims the
            // left/right arrows and the XW label, so horizontal arrows pair with XW and vertical
            // ones with ZW.
            bool xAxis = held && dialAxis == 0, yAxis = held && dialAxis == 1;
            Shadowed(new Rect(dialCenter.x - DialRadius+4, dialCenter.y - 22f, 44f, 44f),
                    "◂", glyph, yAxis ? .3f : 1f);
            Shadowed(new Rect(dialCenter.x + DialRadius - 48, dialCenter.y - 22f, 44f, 44f),
                    "▸", glyph, yAxis ? .3f : 1f);
            Shadowed(new Rect(dialCenter.x - 22f, dialCenter.y - DialRadius+2, 44f, 44f),
                    "▴", glyph, xAxis ? .3f : 1f);
            Shadowed(new Rect(dialCenter.x - 22f, dialCenter.y + DialRadius - 46, 44f, 44f),
                    "▾", glyph, xAxis ? .3f : 1f);
            Shadowed(new Rect(dialCenter.x + 30f, dialCenter.y + 13f, 48f, 24f),
                    "XW", glyphSmall, yAxis ? .3f : .85f);
            Shadowed(new Rect(dialCenter.x + 12f, dialCenter.y - 60f, 48f, 24f),
                    "ZW", glyphSmall, xAxis ? .3f : .85f);
            string angle;
            if(held && dialAxis >= 0)
            {
                // The drag angle is snapped to the nearest 45° detent. For example, 0.9 rad is
                // about 51.6°, which rounds to 1 × 45, shown as "XW +45°". Negative values get
                // their sign from int formatting, and zero gets none.
                var detent = Mathf.RoundToInt(dialAngle * Mathf.Rad2Deg / 45f) * 45;
                angle = (dialAxis == 0 ? "XW " : "ZW ") + (detent > 0 ? "+" : "") + detent + "°";
            }
            else
            {
                // When not dragging, the accumulated turns are shown. If both read 0° the dial
                // simply shows "4D".
                int xw = Degrees(rotatedX + quarterTurn);
                int zw = Degrees(rotatedZ + quarterTurnZ);
                angle = xw == 0 && zw == 0 ? "4D" : "XW " + xw + "°\nZW " + zw + "°";
            }
            // Only labels of three characters or fewer, such as "4D", get the large 26 pt font.
            Shadowed(new Rect(dialCenter.x - 60, dialCenter.y - 30, 120, 60), angle,
                new GUIStyle(mobileSmall) { fontSize = angle.Length > 3 ? 17 : 26,
                    alignment = TextAnchor.MiddleCenter, wordWrap = true }, 1f);
            Shadowed(new Rect(dialCenter.x - DialRadius - 12f, dialCenter.y + DialRadius + 5f,
                196f, 28f), "TURN THE WEAVE", new GUIStyle(mobileSmall) {
                    alignment = TextAnchor.UpperCenter, fontSize = 17 }, 0.82f);

            // Only the F button uses readiness; the out value is discarded.
            bool actReady = ActReady(out _);
            foreach(var button in TouchButtons())
            {
                bool down = TouchHeld(button.key) > 0f;
                // F gets the pulsing halo and bright fill when ready, and a dimmer fill and rim
                // when not ready. Other buttons light up only while held.
                bool gate = button.key == KeyCode.F;
                bool ready = gate && actReady;
                // The disc is drawn at 83% of the button's radius. Font size depends on label
                // length first, then on the unscaled radius.
                float radius = button.radius * 0.83f;
                if(ready)
                {
                    float halo = 1f + Mathf.Sin(Time.unscaledTime * 4f) * 0.06f;
                    Disc(button.center, radius * 1.17f * halo, Fade(ink, .22f));
                }
                Disc(button.center, radius, ready || down
                        ? Fade(ink, .91f)
                        : new Color(0.02f, 0.04f, 0.06f, gate && !actReady ? .24f : .36f));
                Disc(button.center, radius, Fade(ink, gate && !actReady ? 0.32f : 0.7f), 3f);
                GUI.Label(new Rect(button.center.x - radius, button.center.y - radius,
                    radius * 2, radius * 2), button.label,
                    new GUIStyle(ready || down ? mobileButtonDark : mobileButton)
                    { fontSize = button.label.Length > 6 ? 17
                        : (button.radius < 45f ? 20 : 23) });
            }
            if(observatory)
            {
                string[] names = { "XY", "XZ", "XW", "YZ", "YW", "ZW" };
                foreach(var tapTarget in TapTargets())
                {
                    // Keys below 4 have no visual here. Key 4 shows the plane, indexing the six 4D
                    // rotation plane names by plane, and any higher key shows the direction sign.
                    if(tapTarget.Key < 4) continue;
                    Round(tapTarget.Value, new Color(0.02f, 0.04f, 0.06f, 0.55f), 30f);
                    Round(tapTarget.Value, new Color(1f, 1f, 1f, 0.2f), 30f, 2f);
                    GUI.Label(tapTarget.Value,
                        tapTarget.Key == 4 ? "Plane: " + names[plane]
                            : (reversePlane ? "Direction −" : "Direction +"), mobileButton);
                }
            }
        }

        /// <summary>
        /// Returns two identical solids mirrored at ±x on the centre line.
        /// </summary>
        static PropSolid[] Pair(float x, float width, float length, float top)
        {
            return new[] {
                new PropSolid(-x, 0f, width, length, top),
                new PropSolid(x, 0f, width, length, top)
            };
        }

        void AttachPropSolids(Prop prop, string asset, RealModel source = null)
        {
            // On a lookup miss, the out parameter leaves prop.blocks null. Only heritage_ assets
            // with a source model then get blocks derived from the model's size.
            if(!SceneSolids.TryGetValue(asset, out prop.blocks) && source != null && asset.StartsWith("heritage_"))
            {
                // For example, a source width of 4 gives reach 1.52. The arcade's four posts then
                // sit in a row at ±1.52 and ±0.50.
                float reach = source.width * 0.38f, depth = source.depth * 0.36f;
                if(asset == "heritage_vernal_arcade")
                    prop.blocks = new[] { new PropSolid(-reach, 0, 0.63f, 0.75f, 2.9f),
                        new PropSolid(-reach * 0.33f, 0, 0.63f, 0.75f, 2.9f),
                        new PropSolid(reach * 0.33f, 0, 0.63f, 0.75f, 2.9f),
                        new PropSolid(reach, 0, 0.63f, 0.75f, 2.9f) };
                else if(asset == "heritage_vesper_orrery")
                    prop.blocks = new[] { new PropSolid(0, 0,
                        source.width * 0.86f, source.depth * 0.86f, 1.02f) };
                else
                    prop.blocks = new[] { new PropSolid(-reach, -depth, 0.53f, 0.58f, 2.9f),
                        new PropSolid(reach, -depth, 0.53f, 0.58f, 2.9f),
                        new PropSolid(-reach, depth, 0.53f, 0.58f, 2.9f),
                        new PropSolid(reach, depth, 0.53f, 0.58f, 2.9f) };
            }
            // Props without blocks get neither collision nor camera blocking, and their
            // collisionReach is left unchanged.
            if(prop.blocks == null) return;
            // Only this listed set of Atelier assets blocks the camera, and two of them only in
            // realm 48. CameraIntersectsDressing skips every other prop.
            prop.cameraBlock = asset.StartsWith("AtelierPerimeter") || asset == "AtelierAstralOutside"
                || asset == "AtelierAstralWhole" || asset == "AtelierMycelCathedral"
                || asset == "AtelierMycelHeartwood" || asset == "AtelierCinderLabyrinth"
                || asset == "AtelierTidalArchive" || asset == "AtelierTidalOpera"
                || asset == "AtelierRimeLonghouse" || asset == "AtelierRimeChapel"
                || asset == "AtelierRootShelf" || asset == "AtelierDawnHouse" || asset == "AtelierSapphireVault"
                || asset == "AtelierGlassOasis" || asset == "AtelierVesperGildedIndex"
                || (realm.index == 48 && (asset == "AtelierVesperLanternVault"
                || asset == "AtelierVesperAlmanac"));
            // collisionReach grows to the largest stretched, scaled horizontal distance from the
            // prop origin to a block's far corner, plus ActorRadius and 0.02. For example, centre
            // (1,0,0.5), half (0.3,1,0.2), stretch 1 and scale 2 give |(1.3,0.7)| × 2 ≈ 2.95 plus
            // the margin. Because Max is used, the reach never shrinks.
            foreach(var block in prop.blocks)
            {
                Vector3 offset = Abs(block.center) + block.half;
                var flatOffset = new Vector2(offset.x * prop.stretch.x, offset.z * prop.stretch.z);
                prop.collisionReach = Mathf.Max(prop.collisionReach,
                    flatOffset.magnitude * prop.scale + ActorRadius + 0.02f);
            }
        }

        static Vector3 Abs(Vector3 p)
        {
            return new Vector3(Mathf.Abs(p.x), Mathf.Abs(p.y), Mathf.Abs(p.z));
        }

        /// <summary>
        /// Returns false for props too far along w (at least 72% of prop.radius) or horizontally
        /// beyond collisionReach, and for props whose projected x or z scale is under 0.006.
        /// localFeet is only unrotated, not unscaled, so callers scale block dimensions instead.
        /// </summary>
        bool GetPropBody(Prop prop, Vector4 feet, out Vector3 position, out Vector3 scale,
            out Vector3 localFeet)
        {
            // Dropping feet.y from the cell keeps position.y as the prop's own height in the local
            // frame, which CollideWithPropHeight adds to block tops.
            var cell = new Vector4(feet.x, 0f, feet.z, feet.w);
            Vector4 local = frame.Local(prop.p - cell);
            position = local;
            // The outs are zeroed first because C# requires them to be assigned on the
            // early-return paths.
            localFeet = scale = Vector3.zero;
            if(Mathf.Abs(local.w) >= prop.radius * 0.72f ||
                local.x * local.x + local.z * local.z > prop.collisionReach * prop.collisionReach)
                return false;
            scale = ProjectedPropScale(prop, local, Mathf.Abs(frame.b[3].w));
            if(Mathf.Min(scale.x, scale.z) < 0.006f) return false;
            Vector3 localFoot = frame.Local(feet - cell);
            localFeet = Quaternion.Inverse(ProjectedPropRotation(prop)) * (localFoot - position);
            return true;
        }

        /// <summary>
        /// Returns true when the point falls inside any block of a camera-blocking prop, with each
        /// block enlarged by 0.1 per axis.
        /// </summary>
        bool CameraIntersectsDressing(Vector4 point)
        {
            foreach(var prop in detailedProps)
            {
                if(!prop.cameraBlock || !GetPropBody(prop, point, out _, out var scale,
                    out var foot)) continue;
                foreach(var block in prop.blocks)
                {
                    var half = Vector3.Scale(block.half, scale) + Vector3.one * 0.1f;
                    var gap = Abs(foot - Vector3.Scale(block.center, scale));
                    if(gap.x < half.x && gap.y < half.y && gap.z < half.z) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Positive values mean the actor's circle overlaps the block's xz footprint. For round
        /// solids, the ellipse is widened by ActorRadius and the normalised distance d gives (1 −
        /// d) × the smaller radius.
        /// </summary>
        static float FootprintPenetration(PropSolid solid, Vector3 foot, Vector3 scale)
        {
            Vector3 center = Vector3.Scale(solid.center, scale), half = Vector3.Scale(solid.half, scale);
            float dx = Mathf.Abs(foot.x - center.x), dz = Mathf.Abs(foot.z - center.z);
            if(solid.round)
            {
                float radiusX = half.x + ActorRadius, radiusZ = half.z + ActorRadius;
                float x = dx / radiusX, z = dz / radiusZ;
                return (1f - Mathf.Sqrt(x * x + z * z)) * Mathf.Min(radiusX, radiusZ);
            }
            float ox = dx - half.x, oz = dz - half.z;
            // Inside the box, ox = -0.2 and oz = -0.1 give ActorRadius + 0.1: the depth grows
            // toward the centre.
            if(ox <= 0f && oz <= 0f) return ActorRadius - Mathf.Max(ox, oz);
            ox = Mathf.Max(0f, ox);
            oz = Mathf.Max(0f, oz);
            // Outside a corner, ox = 0.3 and oz = 0.4 give ActorRadius − 0.5, which is positive
            // only if the circle reaches the corner.
            return ActorRadius - Mathf.Sqrt(ox * ox + oz * oz);
        }

        static float PropPenetration(PropSolid solid, Vector3 foot, Vector3 scale)
        {
            float top = (solid.center.y + solid.half.y) * scale.y;
            float bottom = (solid.center.y - solid.half.y) * scale.y;
            // The actor's span [foot.y, foot.y + ActorHeight] must overlap the block's scaled
            // span, with 0.02 of slack. Standing on a top or passing just under it therefore
            // returns 0.
            if(foot.y >= top - 0.02f || foot.y + ActorHeight <= bottom + 0.02f) return 0f;
            return FootprintPenetration(solid, foot, scale);
        }

        /// <summary>
        /// A move is refused only if it penetrates a block and either the current position is out
        /// of that prop's reach or the move fails to reduce penetration by more than 0.0001. This
        /// lets a player who is already stuck walk out but not deeper in.
        /// </summary>
        bool PropBlocksMovement(Vector4 feet)
        {
            foreach(var prop in detailedProps)
            {
                if(prop.blocks == null || !GetPropBody(prop, feet, out _, out var scale,
                    out var foot)) continue;
                bool currentChecked = false, currentInReach = false;
                Vector3 currentScale = Vector3.zero, currentFoot = Vector3.zero;
                foreach(var block in prop.blocks)
                {
                    float danger = PropPenetration(block, foot, scale);
                    if(danger <= 0f) continue;
                    // The current position's body is computed lazily, at most once per prop, and
                    // only when some block is actually hit.
                    if(!currentChecked)
                    {
                        currentInReach = GetPropBody(prop, player, out _, out currentScale,
                            out currentFoot);
                        currentChecked = true;
                    }
                    if(!currentInReach || PropPenetration(block, currentFoot, currentScale) < danger + 0.0001f)
                        return true;
                }
            }
            // Pedestals use the same escape rule as prop blocks.
            for(int i = 0; i < realm.steps.Count; i++)
            {
                float danger = RitePenetration(i, feet);
                if(danger > 0f && RitePenetration(i, player) < danger + 0.0001f) return true;
            }
            return false;
        }

        float RitePenetration(int index, Vector4 feet)
        {
            // Lit steps have no pedestal collision.
            if((save.lights[realmIndex] & (1 << index)) != 0) return 0f;
            var step = realm.steps[index];
            var local = frame.Local(step.position - feet);
            // The ratio shrinks the pedestal as the w offset grows and lowers its base by 0.85 ×
            // (1 − scale). Below 0.01 it is ignored.
            float scale = Slice4.SphereRadius(0.85f, local.w) / 0.85f;
            float y = local.y + 0.85f * (1f - scale);
            // The Weigh step in realm 5 stands twice as tall, 1.4 instead of 0.7.
            float height = realm.index == 5 && step.rite == Rite.Weigh ? 1.4f : 0.7f;
            if(scale <= 0.01f || y >= ActorHeight || y + height * scale <= 0.02f) return 0f;
            return ActorRadius + 0.39f * scale - new Vector2(local.x, local.z).magnitude;
        }

        /// <summary>
        /// When amount ≤ 0, a fall that started within 0.025 above a block top and would end at or
        /// below it lands on that top. When amount &gt; 0, a rise that started below a block's
        /// underside is stopped under it. Both cases zero yVelocity.
        /// </summary>
        void CollideWithPropHeight(float oldY, ref float nextY, float amount)
        {
            foreach(var prop in detailedProps)
            {
                if(prop.blocks == null || !GetPropBody(prop, player, out var position, out var scale,
                    out var foot)) continue;
                foreach(var block in prop.blocks)
                {
                    // Only footprints overlapping by more than 0.025 count, so grazing an edge
                    // neither lands nor bumps.
                    if(FootprintPenetration(block, foot, scale) <= 0.025f) continue;
                    float top = position.y + (block.center.y + block.half.y) * scale.y;
                    float bottom = position.y + (block.center.y - block.half.y) * scale.y;
                    if(amount <= 0f && oldY >= top - 0.025f && nextY <= top)
                    {
                        nextY = Mathf.Max(nextY, top);
                        yVelocity = 0f;
                        grounded = true;
                    }
                    if(amount > 0f && oldY + ActorHeight <= bottom + 0.015f
                        && nextY + ActorHeight >= bottom)
                    {
                        nextY = Mathf.Min(nextY, bottom - ActorHeight);
                        yVelocity = 0f;
                    }
                }
            }
            // Pedestals can only be landed on, never hit from below.
            if(amount > 0f) return;
            for(int i = 0; i < realm.steps.Count; i++)
            {
                if((save.lights[realmIndex] & (1 << i)) != 0) continue;
                var step = realm.steps[i];
                var local = frame.Local(step.position - player);
                float scale = Slice4.SphereRadius(0.85f, local.w) / 0.85f;
                if(scale <= 0.01f || new Vector2(local.x, local.z).magnitude >
                    ActorRadius + 0.37f * scale) continue;
                float height = realm.index == 5 && step.rite == Rite.Weigh ? 1.4f : 0.7f;
                float top = step.position.y + 0.85f * (1f - scale) + height * scale;
                if(oldY >= top - 0.025f && nextY <= top)
                {
                    nextY = Mathf.Max(nextY, top);
                    yVelocity = 0f;
                    grounded = true;
                }
            }
        }

        bool MovementBlocked(Vector4 feet)
        {
            return Blocked(feet) || PropBlocksMovement(feet);
        }

        /// <summary>
        /// Returns the lowest unset bit. For example, lights 0b0111 with 5 steps returns 3, and all
        /// five set returns 5.
        /// </summary>
        int QuestIndex()
        {
            for(int i = 0; i < realm.steps.Count; i++)
                if((save.lights[realmIndex] & (1 << i)) == 0) return i;
            return realm.steps.Count;
        }

        bool QuestComplete() { return QuestIndex() >= realm.steps.Count; }

        QuestStep CurrentQuest()
        {
            return QuestComplete() ? null : realm.steps[QuestIndex()];
        }

        /// <summary>
        /// Every axis of the frame must be within about 9.9° (acos 0.985) of the target axis,
        /// assuming unit axes.
        /// </summary>
        bool OrientationMatches(QuestStep quest)
        {
            var target = quest.Orientation();
            for(int i = 0; i < 4; i++)
                if(Vector4.Dot(frame.b[i], target.b[i]) < 0.985f) return false;
            return true;
        }

        /// <summary>
        /// Replays lit steps in order, so the last Carry or Deliver decides carryingRelic. The echo
        /// is restored at the step's position, not where the player stood. Campaign effects are
        /// reapplied for each lit step.
        /// </summary>
        void RestoreQuestState()
        {
            carryingRelic = false;
            hasEcho = false;
            for(int i = 0; i < realm.steps.Count; i++)
            {
                if((save.lights[realmIndex] & (1 << i)) == 0) continue;
                var completed = realm.steps[i];
                if(completed.rite == Rite.Carry) carryingRelic = true;
                if(completed.rite == Rite.Deliver) carryingRelic = false;
                if(completed.rite == Rite.Echo)
                {
                    hasEcho = true;
                    echoPosition = completed.position;
                }
                Campaign.ApplyEffect(realm, i);
            }
        }

        public bool InteractQuest()
        {
            var quest = CurrentQuest();
            // The 1.3 range is measured in full 4D, so a step can be out of reach while it looks
            // close on screen.
            if(quest == null || Vector4.Distance(player, quest.position) > 1.3f) return false;
            if(quest.rite == Rite.Deliver && !carryingRelic)
            {
                Notify("Find the vessel before offering it here.");
                return false;
            }
            if((quest.rite == Rite.Lens || quest.rite == Rite.Resonance) && !OrientationMatches(quest))
            {
                Notify(quest.instruction);
                return false;
            }
            // The index is read before its bit is set, so ApplyEffect, the bitmask and the chime
            // all use the step just finished.
            int index = QuestIndex();
            if(quest.rite == Rite.Carry) carryingRelic = true;
            if(quest.rite == Rite.Deliver) carryingRelic = false;
            if(quest.rite == Rite.Echo)
            {
                hasEcho = true;
                echoPosition = player;
            }
            Campaign.ApplyEffect(realm, index);
            lastOrigin = new Vector4(9999f, 0f, 0f, 0f);
            // Setting the bit advances QuestIndex, which is why Celebrate and the notice below see
            // the next step or completion.
            save.lights[realmIndex] |= 1 << index;
            Celebrate(quest.position, QuestIndex() >= realm.steps.Count);
            // Bell and chord cues are chosen by realm and rite. Everything else chimes with an
            // argument of index × 4.
            if((realm.index == 2 || realm.index == 3) && quest.rite == Rite.Resonance) music.GardenBell();
            else if(realm.index == 37 && quest.rite == Rite.Deliver) music.GardenBell();
            else if(realm.index == 5 && quest.rite == Rite.Resonance) music.AtelierChord(false);
            else if(realm.index == 6 && quest.rite == Rite.Mechanism) music.AtelierChord(true);
            else music.Chime(index * 4);
            Notify(quest.name + " · RESTORED" + (QuestComplete()
                ? ". The departure gate is open."
                : ". " + CurrentQuest().name));
            // Persist runs last, after the bit and flags are updated.
            Persist();
            return true;
        }

        void BuildQuestVisuals()
        {
            // Realms 6, 7, 11, 13, 14, 22, 36 and 37 get a specific relic model. Any other realm
            // gets a small accent-coloured cube. A model that fails to load leaves carriedRelic
            // empty.
            if(realm.index == 6 || realm.index == 7 || realm.index == 13)
            {
                carriedRelic = CreateSceneAsset("AtelierVessel", root);
                if(carriedRelic) carriedRelic.localScale = Vector3.one * 0.62f;
            }
            else if(realm.index == 14)
            {
                carriedRelic = CreateSceneAsset("AtelierCompassPetal", root);
                if(carriedRelic) carriedRelic.localScale = Vector3.one * 0.70f;
            }
            else if(realm.index == 36 || realm.index == 37)
            {
                carriedRelic = CreateSceneAsset(realm.index == 36 ? "AtelierVesperBook"
                    : "AtelierVesperClapper", root);
                if(carriedRelic) carriedRelic.localScale = Vector3.one * 0.78f;
            }
            else if(realm.index == 11 || realm.index == 22)
            {
                carriedRelic = CreateSceneAsset("RainLantern", root);
                if(carriedRelic) carriedRelic.localScale = Vector3.one * 0.28f;
            }
            else carriedRelic = MakePrimitive(PrimitiveType.Cube, root,
                Vector3.zero, Vector3.one * 0.28f, realm.accent, true);

            questEcho = new GameObject("Elowen’s four-dimensional echo").transform;
            questEcho.SetParent(root, false);
            var figure = WayfarerModel.Create(questEcho, realm.region, realm.chamber, false);
            if(figure)
            {
                figure.localScale = Vector3.one * 0.96f;
                // Tinting edits sharedMaterials, so every renderer using those materials changes
                // too.
                if(realm.index == 2 || realm.index == 5)
                    foreach(var renderer in figure.GetComponentsInChildren<Renderer>())
                        foreach(var material in renderer.sharedMaterials)
                        {
                            if(!material.HasProperty("_Color")) continue;
                            material.color = Color.Lerp(material.color,
                                Realm.Hex("83B4C9"), 0.72f);
                        }
            }
            Ring(questEcho, 0.6f, 0.03f, realm.accent).transform.localRotation =
                Quaternion.Euler(90f, 0f, 0f);
        }

        void UpdateQuestVisuals(Vector4 origin)
        {
            // The pocket realms are exactly those with a custom relic model. Their relic is held
            // at the avatar's left and turns with it, while the cube floats at the right and spins
            // on game time.
            bool pocket = realm.index == 6 || realm.index == 7 || realm.index == 11
                || realm.index == 13 || realm.index == 14 || realm.index == 22
                || realm.index == 36 || realm.index == 37;
            if(carriedRelic)
            {
                carriedRelic.gameObject.SetActive(carryingRelic);
                carriedRelic.localPosition = (Vector3)frame.Local(player - origin)
                        + avatar.transform.right * (pocket ? -0.36f : 0.36f)
                        + Vector3.up * 0.93f;
                carriedRelic.localRotation = pocket ? avatar.transform.rotation
                    : Quaternion.Euler(Time.time * 25f, Time.time * 35f, 45f);
            }
            if(questEcho)
            {
                var local = frame.Local(echoPosition - origin);
                // The echo appears only once recorded and while its w offset is under 0.7.
                questEcho.gameObject.SetActive(hasEcho && Mathf.Abs(local.w) < 0.7f);
                questEcho.localPosition = (Vector3)local;
            }
        }

        string QuestCaption()
        {
            var quest = CurrentQuest();
            string alignment = "";
            if(quest != null && (quest.rite == Rite.Lens || quest.rite == Rite.Resonance))
            {
                var target = quest.Orientation();
                float worst = 1f;
                for(int i = 0; i < 4; i++)
                    worst = Mathf.Min(worst, Vector4.Dot(frame.b[i], target.b[i]));
                // The worst axis dot in [-1, 1] maps to a percentage. For example, 0.98 gives 99%
                // yet is not ALIGNED, since that needs 0.985.
                alignment = OrientationMatches(quest) ? " · ALIGNED"
                    : " · Alignment " + Mathf.RoundToInt(Mathf.Clamp01((worst + 1f) * 0.5f) * 100f) + "%";
            }
            return quest != null ? quest.name + alignment + "\n" + quest.instruction
                : "THE CHAMBER IS RESTORED · Return to the departure gate and press F.";
        }

    }
}
