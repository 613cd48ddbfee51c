/*
 * Hands out AudioSources in one of three modes chosen by m_audioSourceType: one static source, a
 * fixed bank reused when idle, or sources spawned per request and destroyed after they finish.
 * Awake builds the storage for the chosen mode, GetAudioSource picks or creates a source, and
 * Update, in Spawn mode only, reaps spawned sources that have stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class SourceController : AudioController {
    public class SpawnedSource {
        /// <summary>
        /// Set once the source is seen playing, so a newly spawned source isn't removed before it
        /// starts.
        /// </summary>
        public bool m_wasPlaying;

        public AudioSource m_audioSource;
    }


    public AudioController.SourceType m_audioSourceType;
    public int m_audioSourceBankSize = 2;
	public AudioSource m_audioSource;

    private List<AudioSource> m_audioSourceBank = new List<AudioSource>();
    private List<SpawnedSource> m_spawnedSources = new List<SpawnedSource>();

    private GameObject m_spawnedSourceGO = null;

    public void Awake() {
        switch (this.m_audioSourceType) {
            case AudioController.SourceType.StaticSource:
                if (this.m_audioSource == null) {
                    this.m_audioSource = gameObject.AddComponent<AudioSource>();
                }
                break;

            case AudioController.SourceType.Bank:
                GameObject bankGO = new GameObject("Audio Source Bank");
                bankGO.transform.parent = this.transform;
                // A bank size of 0 leaves the bank empty, so GetAudioSource falls back to
                // m_audioSource.
                for (int i = 0; i < this.m_audioSourceBankSize; ++i) {
                    AudioSource newSource = bankGO.AddComponent<AudioSource>();
                    this.m_audioSourceBank.Add(newSource);
                }
                break;

            case AudioController.SourceType.Spawn:
                this.m_spawnedSourceGO = new GameObject("Spawned Audio Sources");
                this.m_spawnedSourceGO.transform.parent = this.transform;
                break;
        }
    }

    void Update() {
        switch (this.m_audioSourceType) {
            case AudioController.SourceType.Spawn:
				// Removal is deferred to a second list because the first loop enumerates
				// m_spawnedSources, which can't be changed during foreach.
				List<SpawnedSource> sourcesToRemove = new List<SpawnedSource>();
                foreach (SpawnedSource source in this.m_spawnedSources) {
                    if (source.m_audioSource.isPlaying) {
                        source.m_wasPlaying = true;
                    }
                    else {
                        if (source.m_wasPlaying) {
                            sourcesToRemove.Add(source);
                        }
                    }
                }

                foreach (SpawnedSource source in sourcesToRemove) {
                    this.m_spawnedSources.Remove(source);
					// Only the AudioSource component is destroyed; the shared Spawned Audio
					// Sources object stays.
					Object.Destroy(source.m_audioSource);
                }
                break;
        }
    }

    public AudioSource GetAudioSource() {
        switch (this.m_audioSourceType) {
            case AudioController.SourceType.StaticSource:
                return this.m_audioSource;

            case AudioController.SourceType.Bank:
                foreach (AudioSource source in this.m_audioSourceBank) {
                    if (!source.isPlaying) {
                        return source;
                    }
                }
                // When every bank source is busy, m_audioSource is returned; Awake doesn't create
                // one in Bank mode, so it is null unless assigned.
                return this.m_audioSource;

            case AudioController.SourceType.Spawn:
                return this.SpawnAudioSource();

        }
        return this.m_audioSource;
    }

    public AudioSource SpawnAudioSource() {
        SpawnedSource newSource = new SpawnedSource();
        // Needs Awake to have run in Spawn mode, since only that creates m_spawnedSourceGO.
        newSource.m_audioSource = this.m_spawnedSourceGO.AddComponent<AudioSource>();
        newSource.m_wasPlaying = false;
        this.m_spawnedSources.Add(newSource);
        return newSource.m_audioSource;
    }
}
