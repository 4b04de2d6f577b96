/// <summary>
/// A game server found on the local network: open while it takes players, time when it was
/// last heard (Time.time).
/// </summary>
public class ServerL {
	public string GameName;
	public string ip;
	public string players;
	public bool open;
	public float time;

	public ServerL (string GameName, string ip, string players, bool open, float time) {
		this.GameName = GameName;
		this.ip = ip;
		this.players = players;
		this.open = open;
		this.time = time;
	}
}
