/*
 * Places the town's pet models at fixed spawn points and keeps them in step with the pet list from
 * EyeGlobal.Pets. Awake collects the spawn points and loads the cached list. Each later OnLoaded
 * event stops any load in progress and destroys pets that are no longer listed. It then starts a
 * coroutine that loads and builds the remaining new pets one at a time. petTable maps template IDs
 * to the built objects, and only ClearList and Build change it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using static CliProto;

public class sdCityPetLoader : MonoBehaviour
{
    [SerializeField]
    private GameObject petClone;

    private Transform[] spawnTransforms;
    private Transform petNode;
    private Dictionary<uint, GameObject> petTable = new Dictionary<uint, GameObject>();
    private Coroutine coroutine;

    private void Awake()
    {
        EyeGlobal.Pets.OnLoaded += OnLoaded;

        // The spawn points must be found before LoadFromCache, because OnLoaded does nothing while
        // spawnTransforms is null.
        petNode = transform.FindChild("@City/@Pet");
        FindSpawnPositions();
        LoadFromCache();
    }

    private void FindSpawnPositions()
    {
        Transform town_spawns = transform.FindChild("@City/@SpawnPositions");
        if (town_spawns == null)
        {
            Debug.LogError("sdCityPetLoader need @City/@SpawnPositions GameObject. ");
            return;
        }

        spawnTransforms = new Transform[town_spawns.childCount];
        for (int i = 0; i < town_spawns.childCount; ++i)
        {
            Transform childTransform = town_spawns.GetChild(i);
            spawnTransforms[i] = childTransform.transform;
        }
    }

    private void OnDestroy()
    {
        EyeGlobal.Pets.OnLoaded -= OnLoaded;
    }

    private void LoadFromCache()
    {
        if (spawnTransforms == null)
            return;

        List<STownPet> list = EyeGlobal.Pets.GetPets();
        OnLoaded(list);
    }

    private void OnLoaded(List<STownPet> infoList)
    {
        if (spawnTransforms == null)
            return;

        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        // ClearList edits the caller's list in place, so the coroutine only sees pets that have
        // not been built yet.
        ClearList(infoList);
        coroutine = StartCoroutine(LoadProcess(infoList));
    }

    /// <summary>
    /// Diffs petTable against the new list. Entries missing from the list are destroyed after the
    /// loop, so the table is not changed while it is being enumerated. Entries already present are
    /// removed from infoList so they are not built twice.
    /// </summary>
    private void ClearList(List<STownPet> infoList)
    {
        List<uint> destroyList = new List<uint>();

        var enumerator = petTable.GetEnumerator();
        while (enumerator.MoveNext())
        {
            uint templateID = enumerator.Current.Key;
            STownPet info = infoList.Find((pet) => { return (pet.m_PetID == templateID); });
            if (info == null)
            {
                destroyList.Add(templateID);
            }
            else
            {
                infoList.RemoveAll((pet) => { return (pet.m_PetID == templateID); });
            }
        }

        for (int i = 0; i < destroyList.Count; ++i)
        {
            uint templateID = destroyList[i];
            Destroy(petTable[templateID]);
            petTable.Remove(templateID);
        }
    }

    private void ClearAll()
    {
        var enumerator = petTable.GetEnumerator();
        while (enumerator.MoveNext())
        {
            uint templateID = enumerator.Current.Key;
            petTable.Remove(templateID);
        }

        petTable.Clear();
    }

    private IEnumerator LoadProcess(List<STownPet> infoList)
    {
        int index = 0;
        // The list index, not the spawn slot, limits the loop. With 3 spawn points, at most the
        // first 3 remaining entries are tried, and an entry without a template still uses up one
        // index.
        for (; index < infoList.Count; index++)
        {
            sdPetProperty pet = sdConfDataMgr.Instance().GetPetTemplate((uint)infoList[index].m_PetID);
            if (pet == null)
                continue;

            bool hasSpawnPosition = (index < spawnTransforms.Length);
            if (hasSpawnPosition == false)
                break;

            ResLoadParams param = new ResLoadParams();
            // Waits for each resource before building, so pets appear one after another.
            yield return StartCoroutine(Singleton<sdResourceMgr>.Instance.LoadResource(pet.Res, param));

            Build(param.result, infoList[index], pet);
        }

        coroutine = null;
    }

    private void Build(GameObject model, STownPet info, sdPetProperty petProperty)
    {
        GameObject clone = (Instantiate(petClone) as GameObject);
        clone.transform.parent = petNode;
        clone.name = petProperty.Name;

        // The pet's own m_PosID picks the spawn point, and it must be a valid index into
        // spawnTransforms.
        clone.transform.position = spawnTransforms[info.m_PosID].position;
        clone.transform.localRotation = spawnTransforms[info.m_PosID].localRotation;
        clone.transform.localScale = Vector3.one;
        clone.SetActive(true);

        //resource
        Transform RenderNode = model.transform.FindChild("@RenderNode");
        // Only @RenderNode is moved from the loaded model into the clone and reset to its origin;
        // the rest of the model is destroyed.
        RenderNode.parent = clone.transform;
        RenderNode.transform.localPosition = Vector3.zero;
        RenderNode.transform.localEulerAngles = Vector3.zero;
        RenderNode.transform.localScale = Vector3.one;
        Destroy(model);

        EyeUtil.ChangeLayer(clone, "Pet");

        sdCityPet pet = clone.GetComponent<sdCityPet>();
        pet.Set(petProperty.TemplateID, petProperty.Name, info.GetSubName());

        // Add throws if the template ID is already present, so each ID may be built only once.
        petTable.Add(petProperty.TemplateID, clone);
    }
}
