public delegate void CallbackNotify(int actionID);
