  // basic delegate definition
public delegate void OnEndCallback();
