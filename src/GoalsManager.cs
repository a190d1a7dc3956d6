/*
 * Shows each goal's progress as its saved section-1 count over its target, for example "7/30",
 * whenever refreshAllGoals is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GoalsManager : MonoBehaviour {
	[Serializable]
	public class Goal {
		public string key;
		public int target;
		public Text line;
	}

	[SerializeField] Goal[] goals;

	public static GoalsManager Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void refreshAllGoals () {
		foreach (Goal goal in goals) {
			goal.line.text = SavingManager.getData (1, goal.key) + "/" + goal.target;
		}
	}
}
