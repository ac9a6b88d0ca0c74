using UnityEngine;

/// <summary>
/// The scene's one particle burst of this kind: any screen calls Instance.EmitTheParticles().
/// </summary>
public class EmitShineParticles : MonoBehaviour
{
	public static EmitShineParticles Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void EmitTheParticles ()
	{
		GetComponent<ParticleEmitter>().Emit();
	}
}
