using UnityEngine;

/// <summary>
/// The scene's one particle burst of this kind: any screen calls Instance.EmitTheParticles().
/// </summary>
public class EmitSlectionParticle : Singleton<EmitSlectionParticle>
{
	public void EmitTheParticles ()
	{
		GetComponent<ParticleEmitter>().Emit();
	}
}
