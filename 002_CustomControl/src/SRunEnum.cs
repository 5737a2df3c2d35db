    /*
     * Names six values mixing operating modes (Auto, Manual) with run states through Error.
     */
    namespace CustomControl {
        public enum SRunEnum {
            Auto,
            Manual,
            Ready,
            Running,
            Pause,
            Error
        }
    }
