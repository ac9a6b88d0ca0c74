using UnityEngine;

/// <summary>
/// The scene's one particle burst of this kind: any screen calls Instance.EmitTheParticles().
/// </summary>
public class EmitSlectionParticle : MonoBehaviour
{
	public static EmitSlectionParticle Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void EmitTheParticles ()
	{
		GetComponent<ParticleEmitter>().Emit();
	}
}
