using System;
using System.Collections.Generic;
using static CliProto;

/// <summary>
/// Holds a list of town pets and hands out copies of them.
/// </summary>
public class EyePets {
	private List<STownPet> pets;

	public Action<List<STownPet>> OnLoaded;

	public EyePets() {
	}

	public void Set(List<STownPet> pets) {
		// Stores the caller's list itself, not a copy; the listener gets a cloned list.
		this.pets = pets;
		if (OnLoaded != null) {
			OnLoaded(GetPets());
		}
	}

	public List<STownPet> GetPets() {
		List<STownPet> petsClone = new List<STownPet>();
		if (pets == null) {
			return petsClone;
		}

		// Each entry is cloned, so edits by a caller never reach the stored pets; a null list
		// yields an empty one.
		for (int i = 0; i < pets.Count; i++) {
			petsClone.Add(pets[i].Clone());
		}
		return petsClone;
	}

}
