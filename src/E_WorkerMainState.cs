/// <summary>
/// A worker's main job. EventNetMsg matches events only to workers in eEvent.
/// </summary>
public enum E_WorkerMainState
{
    eNoJob = 0,
    eCreateBuild,
    eEvent,
    eProductOre,
    eProductStone,
    eProductWood,
    eProductFood,
    eTrainPet,
    eBackHome,
    eRedBag,
}
