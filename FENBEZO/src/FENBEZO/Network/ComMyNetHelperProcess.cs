/*
 * Unity component that pumps the assigned TCP client once per frame to process received data, and
 * disconnects it when the application quits if it is still connected.
 */
using UnityEngine;

namespace FENBEZO.Network
{
	public class ComMyNetHelperProcess : MonoBehaviour
	{
		private MyNetClientTCPFH		client;

		void Start()
		{
		}

		void Update()
		{
			// 수신 데이터 처리
			client.Update();
		}

		//! 프로그램 종료시
		void OnApplicationQuit()
		{
			// 서버 연결을 끊는다.
			if(client != null)
			{
				if(client.IsConnection)
				{
					client.Disconnect();
				}
			}
		}

		public MyNetClientTCPFH Client
		{
			get
			{
				return client;
			}
			set
			{
				client = value;
			}
		}
	}

}
