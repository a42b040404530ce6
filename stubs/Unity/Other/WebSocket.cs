// Stand-in for the coroutine WebSocket wrapper of Unity's WebGL sample, over System.Net.WebSockets.ClientWebSocket.
using System.Collections;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

public class WebSocket
{
	readonly System.Uri mUrl;
	readonly ClientWebSocket mSocket = new ClientWebSocket();

	public WebSocket(System.Uri url)
	{
		mUrl = url;
	}

	// Coroutine: waits frame by frame until the connection is open or has failed.
	public IEnumerator Connect()
	{
		Task task = mSocket.ConnectAsync(mUrl, CancellationToken.None);
		while (!task.IsCompleted)
			yield return null;
		if (task.IsFaulted)
			UnityEngine.Debug.LogError(task.Exception.GetBaseException().Message);
	}
}
