# Part of the stand-ins for the Windows tools that 005_OSHelperWizard runs (stubs/windows-tools): maps a
# Windows path to this machine's. Backslashes become slashes and a drive "X:" stays a folder named "X:" of
# the PC folder, the nearest folder up from the current one that holds it, as the wizard's FolderUtils.Local
# maps its own drive paths; each part is matched without case, as Windows does.
import os
import shutil

EXTENSIONS = ['', '.exe', '.cmd', '.bat']


def unix(path):
    path = path.strip().strip('"').replace('\\', '/')
    if len(path) > 1 and path[1] == ':':
        path = path[0].upper() + path[1:]
    folder, parts = ('/', path[1:].split('/')) if path.startswith('/') else (pc(path), path.split('/'))
    for i, part in enumerate(parts):
        if part in ('', '.'):
            continue
        names = os.listdir(folder) if os.path.isdir(folder) else []
        match = [n for n in names if n.lower() == part.lower()]
        if not match:
            return os.path.join(folder, *parts[i:])
        folder = os.path.join(folder, match[0])
    return folder


def pc(path):
    """The folder a relative path starts from: for a drive "X:", the nearest folder up from the current one
    that holds X:; else the current folder."""
    folder = os.getcwd()
    while len(path) > 1 and path[1] == ':':
        if os.path.exists(os.path.join(folder, path[:2])):
            return folder
        if folder == os.path.dirname(folder):
            break
        folder = os.path.dirname(folder)
    return '.'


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


def option(args, name):
    """The value of a "/name:value" argument, quotes removed; None when absent."""
    for arg in args:
        if arg.lower().startswith('/' + name.lower() + ':'):
            return arg.split(':', 1)[1].strip('"')
    return None


# A Windows image (.wim) stands here as a tar archive of the image's files; mounting extracts it into a
# folder, which records where it came from, and committing writes the folder back.
MOUNTED = '.mounted-image'


def mount(image, folder):
    import tarfile
    os.makedirs(folder, exist_ok=True)
    with tarfile.open(image) as archive:
        archive.extractall(folder)
    with open(os.path.join(folder, MOUNTED), 'w') as f:
        f.write(os.path.abspath(image))


def unmount(folder, commit):
    import tarfile
    with open(os.path.join(folder, MOUNTED)) as f:
        image = f.read()
    os.remove(os.path.join(folder, MOUNTED))
    if commit:
        with tarfile.open(image, 'w') as archive:
            for name in os.listdir(folder):
                archive.add(os.path.join(folder, name), name)
    shutil.rmtree(folder)
    os.makedirs(folder)


def add_drivers(source, image_folder):
    """Copies the .inf drivers under source into the image's Windows/INF; returns how many."""
    target = os.path.join(image_folder, 'Windows', 'INF')
    os.makedirs(target, exist_ok=True)
    count = 0
    for folder, _, files in os.walk(source):
        for name in files:
            if name.lower().endswith('.inf'):
                shutil.copy(os.path.join(folder, name), target)
                count += 1
    return count
