// Stand-in for the MasterAudio audio plug-in: it only holds the two volumes. No sound here.
public class MasterAudio
{
    public static float PlaylistMasterVolume;
    public static float MasterVolumeLevel;
}
