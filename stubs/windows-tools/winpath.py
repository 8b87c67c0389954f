# Part of the stand-ins for the Windows tools that 005_OSHelperWizard runs (stubs/windows-tools): maps a
# Windows path to this machine's. Backslashes become slashes and a drive "X:" stays a folder named "X:" of
# the current folder, as Mono maps the wizard's own drive paths; each part is matched without case, as
# Windows does.
import os
import shutil

EXTENSIONS = ['', '.exe', '.cmd', '.bat']


def unix(path):
    path = path.strip().strip('"').replace('\\', '/')
    if len(path) > 1 and path[1] == ':':
        path = path[0].upper() + path[1:]
    folder, parts = ('/', path[1:].split('/')) if path.startswith('/') else ('.', path.split('/'))
    for i, part in enumerate(parts):
        if part in ('', '.'):
            continue
        names = os.listdir(folder) if os.path.isdir(folder) else []
        match = [n for n in names if n.lower() == part.lower()]
        if not match:
            return os.path.join(folder, *parts[i:])
        folder = os.path.join(folder, match[0])
    return folder


def find(program):
    """The file a command names: a path, else a program on PATH, each tried with the Windows extensions."""
    if '/' in program or '\\' in program or ':' in program:
        for extension in EXTENSIONS:
            path = unix(program + extension)
            if os.path.isfile(path):
                return path
        return None
    for extension in EXTENSIONS:
        path = shutil.which(program + extension)
        if path:
            return path
    return None
