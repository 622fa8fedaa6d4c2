/// <summary>
/// A prioritized transition between two states. Each instance takes the next id from the shared
/// static counter, and the virtual cond and exe both return false.
/// </summary>
public class sdTransitNode {
	public int priority;
	public sdBaseState fromState;
	public sdBaseState destState;
	public string info = string.Empty;

	public int id = -1;
	public static int DefaultID;

	public sdTransitNode(string info_, int priority_){

		id = DefaultID++;
		info = info_;
		priority = priority_;

	}


	public static int TEMP_NODE_BASE_ID = 100000;

	public virtual bool cond( sdGameActor _gameActor){
		return false;
	}

	public virtual bool exe( sdGameActor _gameActor){
		return false;
	}
}
