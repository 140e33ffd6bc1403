using System;
using UnityEngine;
using System.Reflection;

public class LevelController : MonoBehaviour {
	public int level;

	[Serializable]
	public class LevelItem {
		public GameObject subject;
		public string componentName;
		public string fieldName;
		public string[] fieldValue;

		public void ApplyLevel(int level) {
			Component componet = subject.GetComponent(componentName);
			if (componet == null) return;
			FieldInfo fieldInfo = componet.GetType().GetField(fieldName);
			if (fieldInfo == null) return;
			// Must name a public string field. fieldValue needs an entry for every level from 0 to
			// 2.
			fieldInfo.SetValue(componet, fieldValue[level]);
		}
	}

	public LevelItem[] levelItem;

	int appliedLevel = -1;
	void Awake () {
		Update();
	}
	void Update () {
		if (level != appliedLevel) {
			// Clamped to 0..2. appliedLevel starts at -1 so that the first Awake always applies, and
			// later changes to level reapply on the next Update.
			appliedLevel = level = Mathf.Clamp(level, 0, 2);
			ApplyLevel();
		}
	}
	public void ApplyLevel() {
		for (int i = 0; i < levelItem.Length; i++) {
			LevelItem item = levelItem[i];
			item.ApplyLevel(level);
		}
	}
}
