/// <summary>
/// A stage that a task asks for: which, and how many of its fights are done.
/// </summary>
public struct TaskDuplicate
{
    public int sceneID;
    public int difficulty;
    public int totalTimes;
    public int currentTimes;
}
