/*
 * Removes an effect object after a given delay, after its particle system's duration plus start
 * lifetime, or at once through Evt_Destroy.
 */
using UnityEngine;

public class Effect_Destroyer : MonoBehaviour {
	public void Initialize(float Delay){
		Destroy(gameObject, Delay);
	}

	public void Initialize(){
		ParticleSystem particle = gameObject.GetComponent<ParticleSystem>();
		// Without a particle system this overload schedules nothing, and the object stays.
		if(particle != null){
			Destroy(gameObject, particle.duration + particle.startLifetime);
		}
	}

	public void Evt_Destroy(){
		Destroy(gameObject);
	}

	public void Evt_HitHammer(){
		SwordUpgrade_Ctrl.instance.Req_HitHammer_Effect();
	}
}
