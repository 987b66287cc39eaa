namespace DG.Tweening { public delegate void TweenCallback(); public delegate void TweenCallback<T>(T value); }
