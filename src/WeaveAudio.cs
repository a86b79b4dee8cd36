/*
 * Synthesizes and mixes the game's sound from one component. Awake adds the AudioSources and
 * builds the looping fold drone and the three foley clips. Every clip made at runtime goes through
 * Make, which records it in owned so OnDestroy can free it. SetRealm moves the region soundscape
 * onto the idle bed source and starts the matching score. Track, fed the player's position and
 * frame each step, drives the fold's gain and pitch and plays footfall, jump and landing foley.
 * Update, on unscaled time, advances both crossfades, ducks the score while a cue set by Chime,
 * GardenBell or AtelierChord is live, and applies the volume and mute settings.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Peltarix
{
    /// Generated audio: two crossfading region soundscape layers, a crossfading
    /// music score loaded from resources, transient foley (footfall, jump, landing),
    /// chimes, bells, chords, rain and a "turning the weave" drone tied to how fast
    /// the footing frame turns. All clips except the score are synthesized at runtime.
    public class WeaveAudio : MonoBehaviour
    {
        /// <summary>
        /// Sample rate of every synthesized clip; Make turns sample index into seconds with it, so
        /// a 16 s bed holds 352800 samples.
        /// </summary>
        const int Rate = 22050;
        /// <summary>
        /// The two beds alternate: bedIndex names the one fading in, and the other fades out as
        /// fade runs from 0 to 1.
        /// </summary>
        AudioSource[] beds;
        AudioSource notes, foley, fold, rain;
        AudioClip step, jump, land, gardenBell, glassChord, mossChord;
        int bedIndex, region = -1;
        /// <summary>
        /// fade starts at 1 so no bed crossfade runs before the first SetRealm; stepDistance
        /// gathers horizontal travel toward the next footfall.
        /// </summary>
        float fade = 1, stepDistance;
        /// <summary>
        /// Last position and frame axes passed to Track, so each call measures the change since the
        /// previous one.
        /// </summary>
        Vector4 previous;
        bool ready, wasGrounded;
        readonly Vector4[] basis = new Vector4[4];
        /// <summary>
        /// volume is clamped to 0..1 and written to AudioListener.volume every Update.
        /// </summary>
        public float volume = .5f; public bool musicOn = true, sfxOn = true;
        public bool Muted => volume <= .01f;
        /// <summary>
        /// Every clip Make creates, destroyed in OnDestroy or when a bed clip is replaced.
        /// </summary>
        readonly List<AudioClip> owned = new List<AudioClip>();
        readonly Dictionary<int, AudioClip> chimes = new Dictionary<int, AudioClip>();

        AudioSource Source(bool loop = false)
        {
            // spatialBlend 0 makes every source play in 2D, independent of listener position.
            var s = gameObject.AddComponent<AudioSource>();
            s.loop = loop; s.playOnAwake = false; s.spatialBlend = 0; return s;
        }

        void Awake()
        {
            // scores must exist before any SetRealm call, since SetRealm reads scoreKey and
            // PlayScore writes into scores.
            scores = new[] { Source(true), Source(true) };
            beds = new[] { Source(true), Source(true) };
            notes = Source(); foley = Source();
            fold = Source(true);
            // The drone loops from the start at volume 0; Track raises it only while the frame
            // turns or the player moves along frame axis 3.
            fold.clip = Make("Turning the weave", 4, (t, r) =>
                .16f * Mathf.Sin(515.2212f * t) + .06f * Mathf.Sin(772.8318f * t) + .025f * r);
            fold.volume = 0; fold.Play();
            step = Transient("Footfall", .22f, 80, .7f);
            jump = Transient("Cloak lift", .32f, 220, .25f);
            land = Transient("Landing", .38f, 55, .8f);
        }

        AudioClip Make(string name, float seconds, System.Func<float, float, float> sample)
        {
            int n = Mathf.RoundToInt(Rate * seconds);
            var data = new float[n];
            // Seeding from the name's hash makes a given clip's noise repeatable within a run; the
            // callback gets time in seconds and noise in -1..1, and each sample is clamped to
            // ±0.85.
            var random = new System.Random(name.GetHashCode());
            for (int i = 0; i < n; i++)
                data[i] = Mathf.Clamp(sample(i / (float)Rate,
                    (float)random.NextDouble() * 2f - 1f), -.85f, .85f);
            var clip = AudioClip.Create(name, n, 1, Rate, false);
            clip.SetData(data, 0);
            owned.Add(clip);
            return clip;
        }

        AudioClip Transient(string name, float seconds, float hz, float noise)
        {
            // low is captured by the lambda and carries from sample to sample, moving 18% toward
            // each new noise value, which smooths the noise; this relies on Make calling the
            // lambda in sample order.
            float low = 0;
            return Make(name, seconds, (t, r) =>
            {
                low = Mathf.Lerp(low, r, .18f);
                // The attack reaches full level at 4 ms, then decays by exp(-18t), with the tone
                // decaying faster still; for the 0.22 s footfall the envelope ends near 0.019.
                return Mathf.Min(t * 250, 1) * Mathf.Exp(-t * 18) *
                    (low * noise + .22f * Mathf.Sin(2 * Mathf.PI * hz * t) * Mathf.Exp(-t * 10));
            });
        }

        public void SetRealm(int next)
        {
            // Clamped to 0..7, the index range of the roots and scales tables in RealmBed.
            next = Mathf.Clamp(next, 0, 7);
            // PlayScore leaves scoreKey unchanged when the clip fails to load, so the score is
            // retried on each call even for the same region.
            if (scoreKey != next) PlayScore(next);
            if (region == next) return;
            // ready = false makes the next Track ignore its position jump; flipping bedIndex
            // reuses the silent bed, whose old clip is destroyed and dropped from owned, and fade
            // = 0 restarts a 2 s crossfade.
            region = next; ready = false; stepDistance = 0; bedIndex = 1 - bedIndex;
            var v = beds[bedIndex]; v.Stop();
            if (v.clip) { owned.Remove(v.clip); Destroy(v.clip); }
            v.clip = RealmBed(region); v.volume = 0; v.Play(); fade = 0;
        }

        AudioClip RealmBed(int r)
        {
            // Per-region base frequencies in Hz and four semitone offsets each for the bed's
            // tones.
            float[] roots = { 130.8128f, 146.8324f, 110, 123.4708f, 98, 82.4069f, 103.8262f, 130.8128f };
            int[][] scales = { new[] { 0, 7, 12, 16 }, new[] { 0, 7, 12, 14 },
                new[] { 0, 7, 10, 15 }, new[] { 0, 7, 12, 19 }, new[] { 0, 5, 12, 16 },
                new[] { 0, 7, 12, 15 }, new[] { 0, 7, 14, 15 }, new[] { 0, 7, 12, 16 } };
            float low = 0, soft = 0;
            return Make(Chronicle.Names[r] + " · soundscape", 16, (t, n) =>
            {
                low = Mathf.Lerp(low, n, .025f); soft = Mathf.Lerp(soft, n, .25f);
                float tone = 0;
                for (int i = 0; i < 4; i++)
                {
                    // Rounding each frequency to a multiple of 1/16 Hz makes every partial
                    // complete a whole number of cycles in the 16 s clip, so the loop joins
                    // cleanly.
                    float f = Mathf.Round(roots[r] * Mathf.Pow(2, scales[r][i] / 12f) * 16) / 16;
                    tone += Mathf.Sin(2 * Mathf.PI * f * t) *
                        (.018f + .009f * Mathf.Sin(2 * Mathf.PI * t / 16 + i));
                }
                // A 16 s swell matching the clip length, so it also loops seamlessly.
                float slow = .4f + .3f * Mathf.Sin(2 * Mathf.PI * t / 16);
                tone += low * (r == 3 ? .65f : .23f) * slow;
                if (r == 0) // a distant warbling ring every four seconds
                    tone += .035f * Mathf.Exp(-Mathf.Pow((t % 4 - .8f) * 9, 2)) *
                        Mathf.Sin(2 * Mathf.PI * (1700 * t + 40 * Mathf.Sin(t * 19)));
                if (r == 1) tone += soft * .018f * (.5f + .5f * Mathf.Sin(t * Mathf.PI / 2));
                if (r == 2) { float c = t % .75f; tone += .035f * Mathf.Exp(-c * 95) * Mathf.Sin(5529.203f * t); }
                if (r == 4) tone += soft * .16f * (.5f + .5f * Mathf.Sin(2 * Mathf.PI * t / 8));
                if (r == 5) tone += n * .09f * Mathf.Pow(Mathf.Max(0, Mathf.Sin(t * 13) * Mathf.Sin(t * 31)), 14);
                if (r == 6) tone += .012f * Mathf.Sin(15079.6455f * t) *
                    Mathf.Pow(.5f + .5f * Mathf.Sin(37.699112f * t), 12);
                if (r == 7) tone += .014f * Mathf.Sin(3287.6768f * t) *
                    (.5f + .5f * Mathf.Sin(2 * Mathf.PI * t / 8));
                // Fades in and out over 0.1 s at each end of the clip.
                return tone * Mathf.Min(1, Mathf.Min(t, 16 - t) * 10);
            });
        }

        /// A decaying tone n semitones from A4 with an octave partial, cached per
        /// note, for conversation and arrival cues.
        public void Chime(int n = 0)
        {
            // Update ducks the score while Time.unscaledTime is before cueUntil.
            cueUntil = Time.unscaledTime + .68f;
            if (!chimes.TryGetValue(n, out var c))
            {
                // n = 12 gives 880 Hz and n = -12 gives 220 Hz.
                float hz = 440 * Mathf.Pow(2, n / 12f);
                c = Make("Weave-light " + n, 2, (t, _) =>
                    (.5f * Mathf.Sin(2 * Mathf.PI * hz * t) +
                        .16f * Mathf.Sin(2 * Mathf.PI * hz * 2 * t)) *
                    Mathf.Exp(-3 * t) * Mathf.Min(t * 80, 1));
                chimes[n] = c;
            }
            notes.PlayOneShot(c, .45f);
        }

        public void GardenBell()
        {
            if (!gardenBell) gardenBell = Make("Bronze garden bell", 5.2f,
                (time, noise) =>
                {
                    float fundamental = 1086.9911f;
                    // A small inharmonic partial set: fundamental, two upper
                    // partials and a mallet click. Long decay, clear initial strike.
                    float phase = fundamental * time;
                    float strike = .37f * Mathf.Sin(phase) * Mathf.Exp(-.85f * time);
                    float partials = (.22f * Mathf.Sin(phase * 2.39f) +
                        .14f * Mathf.Sin(phase * 3.11f)) * Mathf.Exp(-2.05f * time);
                    float mallet = .10f * noise * Mathf.Exp(-88f * time);
                    return (strike + partials + mallet) *
                        Mathf.Min(time * 175f, 1f);
                });
            cueUntil = Time.unscaledTime + 1.9f;
            notes.PlayOneShot(gardenBell, .55f);
        }

        public void AtelierChord(bool organ)
        {
            // The ref local selects the cache field, so the lazy build below writes straight into
            // mossChord or glassChord.
            ref var clip = ref (organ ? ref mossChord : ref glassChord);
            if (!clip) clip = organ
                ? Make("Moss flue chord", 4.8f, (time, noise) => OrganPad(time))
                : Make("Glass seed chord", 4.8f, (time, noise) => GlassPad(time));
            float OrganPad(float t)
            {
                // A2/E3/A3/C4, rolled in, soft attack with an octave partial.
                float[] f = { 110f, 164.81f, 220f, 261.63f };
                float s = 0;
                for (int i = 0; i < f.Length; i++)
                {
                    // Each note enters 0.135 s after the previous one, rolling the chord; age
                    // stays 0 before entry, so the note is silent until then.
                    float age = Mathf.Max(0f, t - i * .135f);
                    float ph = 2f * Mathf.PI * f[i] * age;
                    s += (Mathf.Sin(ph) + .19f * Mathf.Sin(ph * 2f))
                        * Mathf.Min(age * 5f, 1f) * Mathf.Exp(-age * .69f);
                }
                return s * .16f;
            }
            float GlassPad(float t)
            {
                // E4/B4/E5/G5, rolled in, sharp attack with an inharmonic partial.
                float[] f = { 329.63f, 493.88f, 659.25f, 783.99f };
                float s = 0;
                for (int i = 0; i < f.Length; i++)
                {
                    float age = Mathf.Max(0f, t - i * .135f);
                    float ph = 2f * Mathf.PI * f[i] * age;
                    s += (Mathf.Sin(ph) + .27f * Mathf.Sin(ph * 2.72f))
                        * Mathf.Min(age * 64f, 1f) * Mathf.Exp(-age * 1.67f);
                }
                return s * .16f;
            }
            cueUntil = Time.unscaledTime + 1.5f;
            notes.PlayOneShot(clip, .65f);
        }

        public void SetRain(bool active)
        {
            // The rain source and its clip are built on first activation and kept afterwards.
            if (!rain && active)
            {
                rain = Source(true);
                float low = 0, soft = 0;
                rain.clip = Make("Rain on slate", 12, (time, noise) =>
                {
                    low = Mathf.Lerp(low, noise, .027f);
                    soft = Mathf.Lerp(soft, noise, .23f);
                    float gust = .76f + .14f * Mathf.Sin(time * Mathf.PI / 3f) +
                        .10f * Mathf.Sin(time * Mathf.PI / 2f);
                    // Fades 1/18 s at each end of the 12 s loop.
                    float edge = Mathf.Min(1, Mathf.Min(time, 12 - time) * 18);
                    return (low * .74f + soft * .17f + (noise - soft) * .11f) *
                        gust * edge;
                });
            }
            // Returns when there is no rain or it is already in the requested state; volume
            // restarts at 0 so Update ramps it to 0.61 in about 0.87 s.
            if (!rain || rain.isPlaying == active) return;
            rain.volume = 0;
            if (active) rain.Play(); else rain.Stop();
        }

        // Procedural, no asset: a short, audible "turning the Weave" fold
        // whose gain and pitch are tied to how fast the footing frame turns —
        // so circling a garden is sonified motion, and quiet whenever the frame
        // is still.
        public void Track(Vector4 p, Frame4 frame, bool grounded, bool flying,
            bool active, float dt)
        {
            float turn = 0;
            for (int i = 0; i < 4; i++)
            {
                // Sums the squared change of all four frame axes and stores the new axes in the
                // same pass.
                turn += (frame.b[i] - basis[i]).sqrMagnitude; basis[i] = frame.b[i];
            }
            Vector4 delta = p - previous;
            previous = p;
            // Ignore the first frame after a realm change and teleport-sized
            // jumps, so they neither sound the fold nor count as steps.
            bool moved = ready && active && dt > 0 && delta.sqrMagnitude < 4;
            ready = true;
            // Frame turn rate and speed along frame axis 3 combine into 0..1; a turn rate of 1 per
            // second alone gives 0.55, which maps to volume target 0.121 and pitch 1.075.
            float sweep = moved ? Mathf.Clamp01(Mathf.Sqrt(turn) / dt * .55f +
                Mathf.Abs(Vector4.Dot(delta, frame.b[3])) / dt * .4f) : 0;
            // Volume moves at most 0.8 per second toward its target.
            fold.volume = Mathf.MoveTowards(fold.volume, sweep * .22f, dt * .8f);
            fold.pitch = Mathf.Lerp(.8f, 1.3f, sweep);
            if (moved && !flying)
            {
                // A jump sounds only on leaving the ground while rising more than 0.005 in one
                // step.
                if (!grounded && wasGrounded && delta.y > .005f)
                    foley.PlayOneShot(jump, .35f);
                if (grounded && !wasGrounded) { foley.PlayOneShot(land, .45f); stepDistance = 0; }
                if (grounded)
                {
                    // Only horizontal travel counts; the modulo keeps the remainder, so a total of
                    // 1.0 triggers a step and leaves 0.1.
                    delta.y = 0;
                    stepDistance += delta.magnitude;
                    if (stepDistance > .9f)
                    {
                        stepDistance %= .9f;
                        // The pitch stays set on the foley source and also applies to later jump
                        // and landing sounds.
                        foley.pitch = region == 3 ? .82f : region == 5 ? .94f : 1.05f;
                        foley.PlayOneShot(step, .55f);
                    }
                }
            }
            else stepDistance = 0;
            wasGrounded = grounded;
        }

        /// <summary>
        /// One cached score clip per region, loaded once from Resources.
        /// </summary>
        readonly AudioClip[] scoreClips = new AudioClip[Campaign.Regions];
        int scoreKey = -1, scoreIndex; float scoreFade = 1, cueUntil, scoreDuck = 1;
        AudioSource[] scores;

        void PlayScore(int key)
        {
            if (!scoreClips[key])
                scoreClips[key] = Resources.Load<AudioClip>("Music/season-" + key);
            var clip = scoreClips[key];
            // A missing resource leaves scoreKey and the playing score unchanged.
            if (!clip) return;
            scoreKey = key;
            // The same clip already playing on the active source is not restarted.
            if (scores[scoreIndex].clip == clip && scores[scoreIndex].isPlaying) return;
            scoreIndex = 1 - scoreIndex;
            var v = scores[scoreIndex];
            v.clip = clip; v.volume = 0; v.Play(); scoreFade = 0;
        }

        void Update()
        {
            // Unscaled time keeps fades running while the game's timeScale is 0.
            float dt = Time.unscaledDeltaTime;
            AudioListener.volume = Mathf.Clamp01(volume);
            fade = Mathf.MoveTowards(fade, 1, dt / 2f);
            scoreFade = Mathf.MoveTowards(scoreFade, 1, dt / 3f);
            bool score = musicOn && scores[scoreIndex].clip;
            // Beds play at 0.28 under a loaded score with music on, otherwise 0.55; sfxOn off
            // silences them through volume, not mute.
            float bedLevel = sfxOn ? (score ? .28f : .55f) : 0;
            beds[bedIndex].volume = fade * bedLevel;
            beds[1 - bedIndex].volume = (1 - fade) * bedLevel;
            if (rain && rain.isPlaying)
                rain.volume = Mathf.MoveTowards(rain.volume, sfxOn ? .61f : 0, dt * .7f);
            bool cue = sfxOn && Time.unscaledTime < cueUntil;
            // The duck falls to 0.57 in about 0.1 s and recovers in about 0.5 s.
            scoreDuck = Mathf.MoveTowards(scoreDuck, cue ? .57f : 1, dt * (cue ? 4.3f : .85f));
            scores[scoreIndex].volume = scoreFade * .63f * scoreDuck;
            scores[1 - scoreIndex].volume = (1 - scoreFade) * .63f * scoreDuck;
            // Stops the outgoing score once its crossfade has finished.
            if (scoreFade >= 1 && scores[1 - scoreIndex].isPlaying) scores[1 - scoreIndex].Stop();
            scores[0].mute = scores[1].mute = !musicOn;
            notes.mute = foley.mute = fold.mute = !sfxOn;
        }

        void OnDestroy()
        {
            // Frees every synthesized clip; score clips from Resources are not in owned.
            foreach (var c in owned) if (c) Destroy(c);
        }
    }
}
