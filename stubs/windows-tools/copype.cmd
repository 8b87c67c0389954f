#!/usr/bin/env python3
# Stand-in for the kit's copype (stubs/windows-tools): "copype x86 <folder>" copies the kit's WinPE files
# (x86/WinPE beside it, made by install) into a new folder and packs them as the boot image. Where it
# stands in Tools/PETools (the old kit), it gives the old layout: winpe.wim, ISO/boot/boot.sdi,
# etfsboot.com and mount; else media/sources/boot.wim, media/Boot/boot.sdi, fwfiles and mount.
import os
import shutil
import sys
import tarfile

sys.path.insert(0, os.path.dirname(os.path.realpath(__file__)))
from winpath import unix

here = os.path.dirname(os.path.abspath(sys.argv[0]))
args = sys.argv[1:]
if len(args) != 2 or args[0] != 'x86':
    print('Error: usage: copype x86 <folder>')
    sys.exit(1)
target, source = unix(args[1]), os.path.join(here, 'x86', 'WinPE')
if os.path.exists(target):
    print('Error: destination directory exists: ' + args[1])
    sys.exit(1)
old = os.path.basename(here) == 'PETools'
image = os.path.join(target, 'winpe.wim') if old else os.path.join(target, 'media', 'sources', 'boot.wim')
boot = os.path.join(target, 'ISO', 'boot') if old else os.path.join(target, 'media', 'Boot')
firmware = target if old else os.path.join(target, 'fwfiles')
for folder in (os.path.dirname(image), boot, firmware, os.path.join(target, 'mount')):
    os.makedirs(folder, exist_ok=True)
with tarfile.open(image, 'w') as archive:
    for name in os.listdir(source):
        archive.add(os.path.join(source, name), name)
shutil.copy(os.path.join(source, 'Windows', 'Boot', 'DVD', 'boot.sdi'), boot)
shutil.copy(os.path.join(source, 'Windows', 'Boot', 'DVD', 'etfsboot.com'), firmware)
print('Success')
