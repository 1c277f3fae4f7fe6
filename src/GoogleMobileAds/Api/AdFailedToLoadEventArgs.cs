using System;

namespace GoogleMobileAds.Api
{
	/// 요청에 실패 할 때 AdFailedToLoad 이벤트가 전달 할 인수
	public class AdFailedToLoadEventArgs: EventArgs
	{


		/// 메시지에 실패한 요청을 설명.
		public string Message {
			// It is settable, so whoever raises the event fills it in after construction.
			get;
			set;
		}


	}

}
