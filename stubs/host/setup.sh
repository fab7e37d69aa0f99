#!/usr/bin/env bash
# Stand-in for what the property-management system (the host program whose data this tool
# reads) leaves on a machine at install: its database (SQLite, for the OLE DB stand-in), a Pastel
# company folder, its settings folder with "Database Sets.xml", and its registry key
# HKCU\Software\Zalvovia Property Management (in Mono's registry under ~/.mono).
# Writes what is missing; ZALVOVIA_DATA names the folder (default ~/Zalvovia).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
data=${ZALVOVIA_DATA:-$HOME/Zalvovia}
mkdir -p "$data/Data" "$data/Pastel/DEMOCO" "$data/Settings"
for db in "$data/Data/ZalvoviaDB.mdb" "$data/Data/ZalvoviaEvo.db"; do
    [ -f "$db" ] || cat "$here/schema.sql" "$here/demo.sql" | sqlite3 "$db"
done

sets="$data/Settings/Database Sets.xml"
[ -f "$sets" ] || cat > "$sets" <<XML
<xml xmlns:rs="urn:schemas-microsoft-com:rowset" xmlns:z="#RowsetSchema">
  <rs:data>
    <z:row SetDescription="Demo Jet" ZalvoviaDb="$data/Data/ZalvoviaDB.mdb" PastelTrust="$data/Pastel\\DEMOCO"/>
    <z:row SetDescription="Demo SQL" ZalvoviaDb="Provider=SQLOLEDB;Data Source=$data/Data/ZalvoviaEvo.db;Integrated Security=SSPI" PastelTrust="DEMOEVO"/>
    <z:row SetDescription="Missing" ZalvoviaDb="$data/Data/Missing.mdb" PastelTrust="$data/Pastel\\MISSING"/>
  </rs:data>
</xml>
XML

key="$HOME/.mono/registry/CurrentUser/software/zalvovia property management"
mkdir -p "$key"
[ -f "$key/values.xml" ] || cat > "$key/values.xml" <<XML
<values>
<value name="Application Path" type="string">$data/</value>
<value name="Path" type="string">$data/Data/ZalvoviaDB.mdb</value>
<value name="PastelPath" type="string">$data/Pastel\\DEMOCO</value>
<value name="SettingsPath" type="string">$data/Settings</value>
<value name="Third Party Interface" type="string">PastelEVO</value>
</values>
XML
