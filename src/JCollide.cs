/*
 * On each collision, spawns the prefab at every contact point touching handleMe and drives its
 * legacy emitter from the squared impact speed, split across all contacts.
 */
using UnityEngine;

public class JCollide : MonoBehaviour
{
	
	public GameObject prefab;
	public Collider handleMe;
	
	
	void OnCollisionEnter(Collision c){
		int numContacts = c.contacts.Length;
		foreach ( ContactPoint cp in c.contacts ) {
			
			float vel = c.relativeVelocity.magnitude;
			
			if (cp.thisCollider == handleMe || cp.otherCollider == handleMe) {
				GameObject go = (GameObject)Instantiate( prefab, cp.point, Quaternion.identity );
				ParticleEmitter ps = go.particleEmitter;
				
				// Speed 2 over 4 contacts gives 2*2*10/4 = 10.
				ps.minEmission = vel*vel*10/numContacts;
				ps.maxEmission = vel*vel*10/numContacts;
				ps.emit = true;
				ps.emitterVelocityScale = 0.01f*vel/numContacts;
			}
		}
	}
}
