// The second camera, with the same follow and the same two settings.
public class PlayerCameraATM : PlayerCamera
{
}
