namespace cgm.lib { }
