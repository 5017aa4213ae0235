/*
 * Helpers that retexture or rescale particle systems. They skip a null system or a missing
 * renderer instead of failing.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace Brirerix.gui.comp.drop
{
    public static class CompDropUtils
    {

        public static void ChangeParticleSystemTexture(ParticleSystem system, Texture2D texture)
        {
            if (system != null)
            {
                ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
                if(renderer!=null)
                {
                    // Reading renderer.material gives this renderer its own material instance, so
                    // the shared material asset is left unchanged.
                    renderer.material.mainTexture = texture;
                }
            }
        }

        public static void ChangeParticleSystemScale(ParticleSystem system, float scale)
        {
            if (system != null)
            {
                // MainModule is a struct that wraps the system, so assigning through this local
                // copy still changes the particle system.
                ParticleSystem.MainModule mainPS = system.main;
                // Only the constant start size is read, so a curve or random range becomes one
                // constant. Scale 2 turns 0.5 into 1.0, and repeated calls compound.
                mainPS.startSize = mainPS.startSize.constant * scale;
            }
        }

        public static void ChangeParticleSystemScale(List<ParticleSystem> systems, float scale)
        {
            // A null list throws. Null entries inside the list are skipped.
            foreach (ParticleSystem system in systems)
            {
                if (system != null)
                {
                    ParticleSystem.MainModule mainPS = system.main;
                    mainPS.startSize = mainPS.startSize.constant * scale;
                }
            }
        }
    }
}
