/*
 * Toggles emission of both optional emitters every DelayTime seconds, starting after one
 * DelayTime. Mbemit starts false, so the first call turns emission on and then on and off spells
 * alternate.
 */
using UnityEngine;

public class Random_bubbles : MonoBehaviour {

	public ParticleEmitter myParticle;
	public ParticleEmitter myParticle2;
	// Use this for initialization
	void Start () {
		InvokeRepeating("AniamatingBubbles", DelayTime, DelayTime);
	}
	// Update is called once per frame
	void Update () {
	}
	
	public float DelayTime;
	bool Mbemit;
	
	void AniamatingBubbles()
	{
		if(Mbemit==true)
		{
			Mbemit=false;
			if(myParticle!=null)
			myParticle.emit = false;
			if(myParticle2!=null)
			myParticle2.emit = false;
		}
		else
		{
			Mbemit=true;
			if(myParticle!=null)
			myParticle.emit = true;
			if(myParticle2!=null)
			myParticle2.emit = true;
		}
	}
}
