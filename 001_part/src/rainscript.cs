/*
 * Each late update, drops from the emitter every particle whose energy exceeds burstEnergy,
 * spawning explosionObject at its position if one is set. The remaining particles replace the
 * emitter's set.
 */
using System;
using UnityEngine;

[Serializable]
public class rainscript : MonoBehaviour
{
	public float burstEnergy;
	public Transform explosionObject;
	public rainscript()
	{
		this.burstEnergy = 10f;
	}

	public virtual void LateUpdate()
	{
		ParticleEmitter component = (ParticleEmitter)this.GetComponent(typeof(ParticleEmitter));
		Particle[] particles = component.particles;
		// This array is sized to the full array so it can hold every index when nothing bursts.
		// The kept array is then sized exactly.
		int[] keepIndices = new int[particles.Length];
		int keepCount = 0;
		for (int i = 0; i < component.particleCount; i++)
		{
			if (particles[i].energy <= this.burstEnergy)
			{
				keepIndices[keepCount++] = i;
			}
			else
			{
				particles[i].color = Color.yellow;
				if (this.explosionObject)
				{
					UnityEngine.Object.Instantiate(this.explosionObject, particles[i].position, Quaternion.identity);
				}
			}
		}
		Particle[] keptParticles = new Particle[keepCount];
		for (int j = 0; j < keepCount; j++)
		{
			keptParticles[j] = particles[keepIndices[j]];
		}
		component.particles = keptParticles;
	}
}
