// The device engine the client calls (BoronCustomClient) with its option types and ENPC enums is the
// maker's Mivolix.Core one, shared with the agent: these names reach it from every namespace of the
// client. The client's older copies (BoronCustomClientOption*.cs, DeviceTypeForENPC.cs,
// IPSettingTypeForENPC.cs) are not what the engine takes.
global using BoronCustomClient = Mivolix.Core.BoronCustomClient;
global using BoronCustomClientOptionForPacket = Mivolix.Core.BoronCustomClientOptionForPacket;
global using BoronCustomClientOptionForProbe = Mivolix.Core.BoronCustomClientOptionForProbe;
global using DeviceTypeForENPC = Mivolix.Core.DeviceTypeForENPC;
global using IPSettingTypeForENPC = Mivolix.Core.IPSettingTypeForENPC;
