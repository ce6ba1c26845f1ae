// PakBuilder PAK FILE...: writes the pak PAK of the files, each stored under its name as given
// (relative to the current folder).
JimmyVsZombies.PakFile.Write(args[0], args[1..]);
