/// <summary>
/// Holds five public fields with sentinel defaults: the three ids and the open time start at
/// ulong.MaxValue and the name is empty.
/// </summary>
public class SAbyssOpenRecord {
	public ulong m_Abydbid;
	public ulong m_AbyTmpid;
	public ulong m_Opentime;
	public ulong m_Roleid;
	public string m_Rolename;
	public SAbyssOpenRecord () {
		this.m_Abydbid = ulong.MaxValue;
		this.m_AbyTmpid = ulong.MaxValue;
		this.m_Opentime = ulong.MaxValue;
		this.m_Roleid = ulong.MaxValue;
		this.m_Rolename = string.Empty;
	}
}
