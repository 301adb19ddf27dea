/*
 * Serializable enum naming three terrain feature kinds: mountains, hills, plateaus.
 */
using UnityEngine;

[System.Serializable]
public enum FeatureType {
	Mountains,
	Hills,
	Plateaus
}
