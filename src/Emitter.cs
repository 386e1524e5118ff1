/*
 * Awake clones each wave prefab under this object and disables it. Start then loops forever: it
 * waits until the Manager reports play, spawns the level camera object, enables the current wave,
 * and waits until no object tagged Enemigo remains.
 */
using UnityEngine;
using System.Collections;

public class Emitter : MonoBehaviour
{
	
	public GameObject[] waves;
	public int currentWave;
	private WaveScript[] waveScripts;
	public GameObject camaraNiveles;
	
	void Awake(){
		waveScripts = new WaveScript[waves.Length];
		for(int i = 0; i < waves.Length; i ++){
			// The array entry is replaced by the clone, so later code enables and disables scene
			// instances, not the prefabs.
			waves[i] =  (GameObject)Instantiate(waves[i], transform.position, Quaternion.identity);
			waves[i].transform.parent = this.transform;
			waves[i].SetActive(false);
			waveScripts[i] = waves[i].GetComponent<WaveScript>();
		}
	}
	
	IEnumerator Start()
	{
		if (waves.Length == 0) yield break;
		// The starting wave comes from the shared game state, so a saved level resumes at its
		// wave.
		currentWave = EstadoJuego.estadoJuego.nivelActual;

		while(true){
			while(!Manager.current.IsPlaying()){
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(1f);
			Instantiate(camaraNiveles , new Vector3(0.69f, 15.25f, 0f), transform.rotation);
			yield return new WaitForSeconds(2.5f);
			yield return new WaitForSeconds(0.5f);
			waves[currentWave].SetActive(true);
			while(FindEnemigos() != 0){
				yield return new WaitForEndOfFrame();
			}
			waves[currentWave].SetActive(false);
			// Pre-increment then wrap: with 3 waves, index 2 becomes 3, which equals the length,
			// so it resets to 0.
			if (waves.Length <= ++currentWave){
				currentWave = 0;}
			}
		}
	
	int FindEnemigos(){
		GameObject[] enemigos = GameObject.FindGameObjectsWithTag("Enemigo");
		return enemigos.Length;
	}
}
