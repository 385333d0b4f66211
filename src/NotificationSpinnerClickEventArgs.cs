using System;

namespace PocketGPW {
    /// <summary>
    /// Argumenty wywołania eventu klikniecia spinnera.
    /// </summary>
	public class NotificationSpinnerClickEventArgs : EventArgs {
		
		/// <summary>
		/// Set once in the constructor and never changed afterwards.
		/// </summary>
		private bool _forward;
		
        /// <summary>
        /// Czy spinner został przesunięty w przód lub w tył.
        /// </summary>
        public bool Forward {
			get { return _forward; }
		}
		
        /// <summary>
        /// True when the spinner moved forward, false when it moved back.
        /// </summary>
        public NotificationSpinnerClickEventArgs( bool forward ) {
			_forward = forward;
		}
	}
}
