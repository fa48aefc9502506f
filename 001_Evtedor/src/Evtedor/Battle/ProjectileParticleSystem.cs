/*
 * Lets projectiles share one ParticleSystem while each controls its own particle. Every emitted
 * particle gets a unique id packed into its start color, and callers report positions by that
 * color. Requested positions are collected in a dictionary, written into the matching particles in
 * Update and then cleared, so a position must be sent again every frame.
 */
using System.Collections.Generic;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Battle
{
    public class ProjectileParticleSystem : MonoBehaviour
    {
        private ParticleSystem _particleSystem;
        private uint _currentId;
        private Dictionary<Color32, Vector3> _particlePositions = new Dictionary<Color32, Vector3>();
        
        private void Awake()
        {
            _currentId = uint.MinValue;
            // Needs a ParticleSystem on the same GameObject, or Emit and Update have none to use.
            if (GetComponent<ParticleSystem>() != null)
            {
                _particleSystem = GetComponent<ParticleSystem>();
            }
            else
            {
                Tracer.LogError("ParticleSystem should be defined", TagType.Evtedor);
            }
        }

        public Color32 Emit(ParticleSystem.EmitParams emitParams)
        {
            UpdateCurrentUniqueId();

            emitParams.startColor = UintToColor32(_currentId);
            
		    _particleSystem.Emit(emitParams, 1);

            return emitParams.startColor;
		}

        public Color32 Emit(Vector3 startPos, Vector3 velocity, float size, float lifetime)
        {
            UpdateCurrentUniqueId();

            var emitParams = new ParticleSystem.EmitParams()
            {
                startLifetime = lifetime,
                startSize = size,
                position = startPos,
                velocity = velocity,
                startColor = UintToColor32(_currentId)
            };
            
		    _particleSystem.Emit(emitParams, 1);

            return emitParams.startColor;
        }

        private void UpdateCurrentUniqueId()
        {
            // Ids run 1, 2 and so on up to uint.MaxValue, then wrap to 0.
            if (_currentId < uint.MaxValue)
            {
                _currentId++;
            }
            else
            {
                _currentId = uint.MinValue;
            }
        }

        private Color32 UintToColor32(uint id)
        {
            // Packs the id into bytes with the highest byte in alpha: id 258 gives a 0, r 0, g 1,
            // b 2.
            var a = (byte) (id >> 24);
            var r = (byte) (id >> 16);
            var g = (byte) (id >> 8);
            var b = (byte) (id >> 0);
            return new Color32(r, g, b, a);
        }

        public void SetParticlePosition(Color32 colorId, Vector3 position)
        {
            // A later call in the same frame for the same color replaces the earlier position.
            _particlePositions[colorId] = position;
        }

        private void Update()
        {
            if (_particlePositions.Count > 0)
            {
                // Particles whose color matches no request keep the position the system gave them.
                var particles = new ParticleSystem.Particle[_particleSystem.particleCount];
                _particleSystem.GetParticles(particles);
                for (var i = 0; i < particles.Length; i++)
                {
                    if (_particlePositions.ContainsKey(particles[i].startColor))
                    {
                        particles[i].position = _particlePositions[particles[i].startColor];
                    }
                }
                
                _particleSystem.SetParticles(particles, particles.Length);
                _particlePositions.Clear();
            }
        }
    }
}
